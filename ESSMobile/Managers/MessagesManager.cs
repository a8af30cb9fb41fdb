/*
 * Fetches and deletes the signed-in employee's messages through MessagesManagerProxy, using the
 * session held in App.Singleton.Employee. A single shared instance is created lazily. Each method
 * awaits the proxy and then runs an optional callback.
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
    public class MessagesManager
    {
        static MessagesManager instance;
        public static MessagesManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessagesManager();
                }

                return instance;
            }
        }
        public async Task<List<EmployeeMessage>> GetEmployeeMessagesForESS(Action<List<EmployeeMessage>> callback)
        {
            // Messages are requested for the current EmployeeID under that employee's session.
            List<EmployeeMessage> employeeMessages = await MessagesManagerProxy.GetEmployeeMessagesForESS(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);

            callback?.Invoke(employeeMessages);

            return employeeMessages;
        }
        public async Task DeleteEmployeeMessage(long messageID, Action callback = null)
        {
            // Only the session and the message ID are sent; no employee ID is passed here.
            await MessagesManagerProxy.DeleteEmployeeMessage(App.Singleton.Employee.Session, messageID);

            // Runs only after the delete has completed, and is skipped if the proxy call throws.
            callback?.Invoke();
        }
    }
}
