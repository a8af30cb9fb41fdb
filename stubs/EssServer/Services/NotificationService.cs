// Stand-in for the company's ESS server: its Notification service.
using System.Collections.Generic;
using System.Linq;

namespace EssServer.Services
{
    public class NotificationService : ServiceBase
    {
        public NotificationService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// The employee's notifications, newest first.
        /// </summary>
        public List<Notification> GetEmployeeNotificationForESS(ActiveSession session, int employeeID)
        {
            return Data.Notifications.Where(n => n.EmployeeID == employeeID).OrderByDescending(n => n.DatePosted).ToList();
        }

        public void DeleteEmployeeNotification(ActiveSession session, int employeeID, int notificationID)
        {
            Data.Notifications.RemoveAll(n => n.EmployeeID == employeeID && n.NotificationID == notificationID);
        }
    }
}
