/*
 * Lists and deletes employee messages on the Messages service. Each call sends a JSON message
 * holding the session and an ID.
 */
using ESS.services.Classes;
using Newtonsoft.Json;
using Fenbero.services.Classes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class MessagesManagerProxy
    {
        public static async Task<List<EmployeeMessage>> GetEmployeeMessagesForESS(Session session, int employeeID)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID });
            return await ServiceManager.PostAsync<List<EmployeeMessage>>(Service.Messages, "GetEmployeeMessagesForESS", msg);
        }

        /// <summary>
        /// Uses the PostAsync overload with no type argument, so no result is read. The message ID
        /// is a long, unlike the int IDs used elsewhere.
        /// </summary>
        public static async Task DeleteEmployeeMessage(Session session, long employeeMessageID)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, employeeMessageID = employeeMessageID });
            await ServiceManager.PostAsync(Service.Messages, "DeleteEmployeeMessage", msg);
        }
    }
}
