// Stand-in for the company's ESS server: its SoftClock service (clocking in from the phone).
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;

namespace EssServer.Services
{
    /// <summary>
    /// A shift as the soft clock page reads it (the app's ScheduleEvent).
    /// </summary>
    public class ScheduleEventReply
    {
        public DateTime Date { get; set; }
        public string Store { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Activities { get; set; }
        public string ActivityNames { get; set; }
        public double Total { get; set; }
        public string StoreCode { get; set; }
        public int StoreID { get; set; }
        public DateTime BusinessDate { get; set; }
        public short Start { get; set; }
        public short End { get; set; }
        public short PunchesExpected { get; set; }
        public short PunchesRecorded { get; set; }
        public int ShiftID { get; set; }
    }

    public class SoftClockService : ServiceBase
    {
        public SoftClockService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// The employee's shifts from startDate to endDate ("yyyy-MM-dd"), one a part.
        /// </summary>
        public List<ScheduleEventReply> GetSchedule(ActiveSession session, string startDate, string endDate)
        {
            int employeeID = session.Employee.EmployeeID;
            var events = new List<ScheduleEventReply>();

            foreach (ShiftRecord shift in Data.ShiftsOf(employeeID, ParseDate(session, startDate), ParseDate(session, endDate)))
            {
                var activities = shift.Activities.Select(a => Data.Activities.FirstOrDefault(activity => activity.ActivityID == a.ActivityID)).Where(a => a != null).ToList();
                events.Add(new ScheduleEventReply
                {
                    Date = shift.LocalDate,
                    BusinessDate = shift.LocalDate,
                    Store = Data.FindStore(shift.StoreID)?.StoreCodeName,
                    StoreCode = Data.FindSoftClockStore(shift.StoreID)?.StoreCode,
                    StoreID = shift.StoreID,
                    Start = shift.Start,
                    End = shift.End,
                    StartTime = TimeSpan.FromMinutes(shift.Start).ToString(@"hh\:mm"),
                    EndTime = TimeSpan.FromMinutes(shift.End).ToString(@"hh\:mm"),
                    Activities = string.Join(", ", activities.Select(a => a.Code).Distinct()),
                    ActivityNames = string.Join(", ", activities.Select(a => a.Name).Distinct()),
                    Total = shift.Activities.Where(a => activities.Any(activity => activity.ActivityID == a.ActivityID && activity.Paid == true)).Sum(a => a.End - a.Start) / 60.0,
                    PunchesExpected = (short)(2 + 2 * Data.UnpaidActivities(shift).Count()),
                    PunchesRecorded = (short)Data.PunchesOf(employeeID, shift.StoreID, shift.LocalDate).Count(),
                    ShiftID = events.Count(e => e.StoreID == shift.StoreID && e.Date == shift.LocalDate) + 1,
                });
            }

            return events;
        }

        /// <summary>
        /// The stores the employee may clock in at by code: the home store and the borrowed ones.
        /// </summary>
        public List<SoftClockStoreRecord> GetStoresForSoftClock(ActiveSession session)
        {
            var storeIDs = new[] { session.Employee.StoreID }.Concat(session.Employee.BorrowedStoreIDs);
            return storeIDs.Select(Data.FindSoftClockStore).Where(s => s != null).ToList();
        }

        /// <summary>
        /// Records a punch now at one of the employee's soft clock stores (with the store's code,
        /// when one is given); its type follows from the day's punches there. "1" when recorded,
        /// "0" when the store is not one the employee may clock in at.
        /// </summary>
        public string SaveClockIn(ActiveSession session, int storeID, string storeCode, string longitude, string latitude, int geoMessage, bool noSchedule)
        {
            SoftClockStoreRecord store = GetStoresForSoftClock(session).FirstOrDefault(s => s.StoreID == storeID);
            if (store == null || (!string.IsNullOrEmpty(storeCode) && storeCode != store.StoreCode))
                return "0";

            int employeeID = session.Employee.EmployeeID;
            DateTime now = DateTime.Now;
            Data.Punches.Add(new PunchRecord
            {
                EmployeeID = employeeID,
                StoreID = storeID,
                LocalDate = now.Date,
                Time = (short)now.TimeOfDay.TotalMinutes,
                Type = Data.NextPunchType(employeeID, storeID, now.Date),
                Longitude = geoMessage == 0 ? longitude : null,
                Latitude = geoMessage == 0 ? latitude : null,
                NoSchedule = noSchedule,
            });
            return "1";
        }

        /// <summary>
        /// Minutes since the employee's last punch; int.MaxValue when there is none.
        /// </summary>
        public int GetBreakMinutes(ActiveSession session)
        {
            PunchRecord last = Data.Punches.Where(p => p.EmployeeID == session.Employee.EmployeeID).OrderBy(p => p.LocalDate).ThenBy(p => p.Time).LastOrDefault();
            if (last == null)
                return int.MaxValue;

            return (int)(DateTime.Now - last.LocalDate.AddMinutes(last.Time)).TotalMinutes;
        }
    }
}
