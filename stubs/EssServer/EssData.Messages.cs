// Stand-in for the company's ESS server: the messages and notifications sent to employees, which
// the messages, notification and main page operations read and delete.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;

namespace EssServer
{
    public partial class EssData
    {
        /// <summary>
        /// Adds a notification for an employee, as the operations that tell one of something do (a
        /// schedule posted, a request answered, an exchange accepted). The fiscal week holding date
        /// gives Week and Year; its first day goes in ExpirationDate, which the app opens a
        /// schedule notification at. state is the answer of a request (TimeOffRequestStates).
        /// </summary>
        public Notification Notify(int employeeID, NotificationTypes type, DateTime date, string postedBy, int state = 0, int storeID = 0, long taReconciliationID = 0)
        {
            var week = FiscalCalendar.GetWeeks().FirstOrDefault(w => w.WeekStartingDate <= date.Date && w.WeekEndingDate >= date.Date);
            var notification = new Notification
            {
                NotificationID = Notifications.Select(n => n.NotificationID).DefaultIfEmpty(0).Max() + 1,
                EmployeeID = employeeID,
                NotificationType = type,
                PostedBy = postedBy,
                DatePosted = DateTime.Now,
                Date = date.Date,
                Week = week?.Week ?? -1,
                Year = week?.Year ?? -1,
                ExpirationDate = week?.WeekStartingDate ?? date.Date,
                State = state,
                StoreCodeName = FindStore(storeID)?.StoreCodeName,
                TAReconciliationID = taReconciliationID,
            };
            Notifications.Add(notification);
            return notification;
        }

        /// <summary>
        /// The employee's messages shown on the day: those from StartDate to EndDate holding it.
        /// </summary>
        public IEnumerable<EmployeeMessage> CurrentMessages(int employeeID, DateTime day)
        {
            return Messages.Where(m => m.EmployeeID == employeeID && m.StartDate.Date <= day.Date && day.Date <= m.EndDate.Date);
        }
    }

    /// <summary>
    /// A message to an employee, shown from StartDate to EndDate.
    /// </summary>
    public class EmployeeMessage
    {
        public long EmployeeMessageID { get; set; }
        public int EmployeeID { get; set; }
        /// <summary>
        /// The app shows the text before the first ':' as the subject.
        /// </summary>
        public string Subject { get; set; }
        public string Message { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    /// <summary>
    /// A notification to an employee, as the app reads it (ESS.services.Classes.Notifications).
    /// Which of Week, Year, Date, State and TAReconciliationID matter depends on the type.
    /// </summary>
    public class Notification
    {
        public int NotificationID { get; set; }
        public int EmployeeID { get; set; }
        public string PostedBy { get; set; }
        public DateTime DatePosted { get; set; }
        public NotificationTypes NotificationType { get; set; }
        public DateTime ExpirationDate { get; set; }
        public int Week { get; set; }
        public int Year { get; set; }
        public DateTime Date { get; set; }
        public int State { get; set; }
        public short ShiftStart { get; set; }
        public long TAReconciliationID { get; set; }
        public string StoreCodeName { get; set; }
        public string Notes { get; set; }
    }
}
