/*
 * Fetches the employee's notification and message counts from the MainPage service. Both calls
 * send the same session-plus-employeeID message, and the int result comes back from
 * ServiceManager.PostAsync.
 */
using Newtonsoft.Json;
using Fenbero.services.Classes;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class MainPageManagerProxy
    {
        public static async Task<int> GetNotificationCount(Session session, int employeeID)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID });
            return await ServiceManager.PostAsync<int>(Service.MainPage, "GetNotificationCount", msg);
        }

        /// <summary>
        /// The request shape matches GetNotificationCount; only the operation name differs.
        /// </summary>
        public static async Task<int> GetMessagesCount(Session session, int employeeID)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID });
            return await ServiceManager.PostAsync<int>(Service.MainPage, "GetMessagesCount", msg);
        }
    }
}
