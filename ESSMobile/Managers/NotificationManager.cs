/*
 * Fetches and deletes the signed-in employee's notifications through NotificationManagerProxy,
 * using App.Singleton.Employee for the session and employee ID. A single shared instance is
 * created on first access. Each method awaits the proxy and then invokes an optional callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Base.Currency;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.EmployeeManagement;


using SF = Fenbero.services.Classes;

using ESSMobile.Helpers;

using ESS.services.Classes;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Internal, so only code in this assembly can reach it.
    /// </summary>
    internal class NotificationManager
    {
        static NotificationManager instance;
        public static NotificationManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NotificationManager();
                }

                return instance;
            }
        }
        /// <summary>
        /// The callback defaults to null, so callers may simply await the returned list.
        /// </summary>
        public async Task<List<Notifications>> GetEmployeeNotificationForESS(Action<List<Notifications>> callback = null)
        {
            List<Notifications> employeeNotifications = await NotificationManagerProxy.GetEmployeeNotificationForESS(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);

            callback?.Invoke(employeeNotifications);

            return employeeNotifications;
        }
        public async Task DeleteEmployeeNotification(int notificationID, Action callback = null)
        {
            // Unlike message deletion, this call passes the EmployeeID along with the notification
            // ID.
            await NotificationManagerProxy.DeleteEmployeeNotification(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, notificationID);

            // Runs only after the delete task has finished successfully.
            callback?.Invoke();
        }
    }
}
