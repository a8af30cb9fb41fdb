// Stand-in for the company's ESS server: its MainPage service (the old home page's counts).
using System;
using System.Linq;

namespace EssServer.Services
{
    public class MainPageService : ServiceBase
    {
        public MainPageService(EssData data)
            : base(data)
        {
        }

        public int GetNotificationCount(ActiveSession session, int employeeID)
        {
            return Data.Notifications.Count(n => n.EmployeeID == employeeID);
        }

        public int GetMessagesCount(ActiveSession session, int employeeID)
        {
            return Data.CurrentMessages(employeeID, DateTime.Today).Count();
        }
    }
}
