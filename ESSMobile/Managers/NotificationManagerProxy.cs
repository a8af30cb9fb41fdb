/*
 * Lists and deletes employee notifications on the Notification service. Each call sends a JSON
 * message holding the session and the employee ID.
 */
using ESS.services.Classes;
using Newtonsoft.Json;
using Fenbero.services.Classes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class NotificationManagerProxy
    {
        public static async Task<List<Notifications>> GetEmployeeNotificationForESS(Session session, int employeeID)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID });
            return await ServiceManager.PostAsync<List<Notifications>>(Service.Notification, "GetEmployeeNotificationForESS", msg);
        }

        /// <summary>
        /// Sends both the employee ID and the notification ID, and awaits the post without reading
        /// a result.
        /// </summary>
        public static async Task DeleteEmployeeNotification(Session session, int employeeID, int notificationID)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, notificationID = notificationID });
            await ServiceManager.PostAsync(Service.Notification, "DeleteEmployeeNotification", msg);
        }
    }
}
