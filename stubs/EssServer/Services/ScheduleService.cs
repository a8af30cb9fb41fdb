// Stand-in for the company's ESS server: its Schedule service (the employee's week and month,
// posted weeks and their acknowledgement, the landing card's summary).
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ESS.services.Classes;
using Newtonsoft.Json;

namespace EssServer.Services
{
    public partial class ScheduleService : ServiceBase
    {
        public ScheduleService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// The caller's activities in the week, sent as the JSON of a FiscalWeek.
        /// </summary>
        public List<ESSEmployeeActivity> GetWeeklySchedule(ActiveSession session, string week, string culture)
        {
            FiscalWeek fiscalWeek = JsonConvert.DeserializeObject<FiscalWeek>(week);
            return Data.ScheduleActivities(session.Employee.EmployeeID, fiscalWeek.WeekStartingDate, fiscalWeek.WeekEndingDate);
        }

        /// <summary>
        /// The caller's activities in the month of the date, sent as a JSON date string.
        /// </summary>
        public List<ESSEmployeeActivity> GetMonthlySchedule(ActiveSession session, string datestring, string culture)
        {
            DateTime date = JsonConvert.DeserializeObject<DateTime>(datestring);
            DateTime first = new DateTime(date.Year, date.Month, 1);
            return Data.ScheduleActivities(session.Employee.EmployeeID, first, first.AddMonths(1).AddDays(-1));
        }

        /// <summary>
        /// Records that the employee has seen a posted week; false when the store has not posted it.
        /// </summary>
        public bool AcknowledgeWeeklySchedule(ActiveSession session, int storeID, int employeeID, short year, byte week)
        {
            if (!Data.PostedWeeks.Any(p => p.StoreID == storeID && p.Year == year && p.Week == week))
                return false;

            if (!Data.ScheduleAcknowledgements.Any(a => a.EmployeeID == employeeID && a.StoreID == storeID && a.Year == year && a.Week == week))
            {
                Data.ScheduleAcknowledgements.Add(new ScheduleAcknowledgement { EmployeeID = employeeID, StoreID = storeID, Year = year, Week = week, Acknowledged = DateTime.Now });
            }
            return true;
        }

        /// <summary>
        /// The landing card: paid minutes of the week holding the date, the next shift from the
        /// date on, the store's posted weeks the caller has not acknowledged, and the caller's
        /// changed-schedule notifications with the start of the week their day is in.
        /// </summary>
        public ESSScheduleNotification GetESSScheduleNotifications(ActiveSession session, int storeID, string date)
        {
            int employeeID = session.Employee.EmployeeID;
            DateTime from = ParseDate(session, date);
            FiscalWeek week = Data.FiscalWeekOf(from);
            StoreRecord store = Data.FindStore(storeID);

            var summary = new ESSScheduleNotification
            {
                PostedScheduleNotifications = Data.PostedWeeks
                    .Where(p => p.StoreID == storeID && !Data.ScheduleAcknowledgements.Any(a => a.EmployeeID == employeeID && a.StoreID == storeID && a.Year == p.Year && a.Week == p.Week))
                    .Select(p => new ESSSchedulePostedNotification
                    {
                        NotificationID = p.NotificationID,
                        Year = p.Year,
                        Week = p.Week,
                        WeekStartingDate = Data.FiscalCalendar.GetWeeks().First(w => w.Year == p.Year && w.Week == p.Week).WeekStartingDate,
                        StoreCodeName = store?.StoreCodeName,
                    }).ToList(),
                ChangedScheduleNotifications = Data.Notifications
                    .Where(n => n.EmployeeID == employeeID && n.NotificationType == NotificationTypes.ShiftChange)
                    .Select(n => new ESSSchedulePostedNotification
                    {
                        NotificationID = n.NotificationID,
                        Year = (short)n.Year,
                        Week = (byte)n.Week,
                        WeekStartingDate = Data.FiscalWeekOf(n.Date)?.WeekStartingDate ?? n.Date.Date,
                        StoreCodeName = n.StoreCodeName,
                    }).ToList(),
            };

            if (week != null)
            {
                summary.Year = week.Year;
                summary.Week = week.Week;
                summary.TotalWeekMinutes = Data.ShiftsOf(employeeID, week.WeekStartingDate, week.WeekEndingDate).Sum(s => Data.PaidMinutes(s));
            }

            ShiftRecord next = Data.ShiftsOf(employeeID, from.Date, DateTime.MaxValue.Date).FirstOrDefault(s => s.LocalDate.AddMinutes(s.End) > from);
            if (next != null)
            {
                summary.StoreID = next.StoreID;
                summary.Date = next.LocalDate;
                summary.StartSlot = next.Start;
                summary.EndSlot = next.End;
            }
            return summary;
        }
    }
}
