// Stand-in for the company's ESS server: its Messages service.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EssServer.Services
{
    public class MessagesService : ServiceBase
    {
        public MessagesService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// The employee's messages current today, newest first, with their dates written out in
        /// the session's culture.
        /// </summary>
        public List<EmployeeMessageItem> GetEmployeeMessagesForESS(ActiveSession session, int employeeID)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(Data.ResolveCulture(session.Culture));

            return Data.CurrentMessages(employeeID, DateTime.Today).OrderByDescending(m => m.StartDate).Select(m => new EmployeeMessageItem
            {
                EmployeeMessageID = m.EmployeeMessageID,
                Dates = m.StartDate.ToString("d", culture) + " - " + m.EndDate.ToString("d", culture),
                Subject = m.Subject,
                Message = m.Message,
            }).ToList();
        }

        /// <summary>
        /// Deletes one of the signed-in employee's messages.
        /// </summary>
        public void DeleteEmployeeMessage(ActiveSession session, long employeeMessageID)
        {
            Data.Messages.RemoveAll(m => m.EmployeeMessageID == employeeMessageID && m.EmployeeID == session.Employee.EmployeeID);
        }
    }

    /// <summary>
    /// A message as the app reads it (ESS.services.Classes.EmployeeMessage).
    /// </summary>
    public class EmployeeMessageItem
    {
        public long EmployeeMessageID { get; set; }
        public string Dates { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
    }
}
