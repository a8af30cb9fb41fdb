// Stand-in for the company's ESS server: the employees' shifts, which the schedule, shift
// exchange, soft clock and time card operations read and change; posted weeks, their
// acknowledgements and the shifts given away or offered in exchange.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ESS.services.Classes;

namespace EssServer
{
    public partial class EssData
    {
        /// <summary>
        /// Each employee's usual week, by day of the week. At load it is laid out as shifts over
        /// the weeks around today (ShiftWeeksAround before and after), so the data never goes
        /// out of date.
        /// </summary>
        public List<ShiftPattern> ShiftPatterns { get; set; } = new List<ShiftPattern>();

        public int ShiftWeeksAround { get; set; } = 8;

        public List<ShiftRecord> Shifts { get; set; } = new List<ShiftRecord>();

        /// <summary>
        /// Lays the patterns out as shifts for the weeks around today, whole fiscal weeks, so the
        /// last week laid out is complete whatever day today is.
        /// </summary>
        public void LayOutShifts(DateTime today)
        {
            var weeks = FiscalCalendar.GetWeeks();
            DateTime first = today.Date.AddDays(-7 * ShiftWeeksAround), last = today.Date.AddDays(7 * ShiftWeeksAround);
            first = weeks.FirstOrDefault(w => w.WeekStartingDate <= first && first <= w.WeekEndingDate)?.WeekStartingDate ?? first;
            last = weeks.FirstOrDefault(w => w.WeekStartingDate <= last && last <= w.WeekEndingDate)?.WeekEndingDate ?? last;

            for (DateTime date = first; date <= last; date = date.AddDays(1))
            {
                foreach (var pattern in ShiftPatterns)
                {
                    if (pattern.Days.TryGetValue(date.DayOfWeek, out var activities) && activities.Count > 0
                        && !Shifts.Any(s => s.EmployeeID == pattern.EmployeeID && s.LocalDate == date))
                    {
                        Shifts.Add(new ShiftRecord
                        {
                            EmployeeID = pattern.EmployeeID,
                            StoreID = pattern.StoreID,
                            LocalDate = date,
                            Activities = activities.Select(a => new ShiftActivity { ActivityID = a.ActivityID, Start = a.Start, End = a.End }).ToList(),
                        });
                    }
                }
            }

            // A week posted "weeksFromToday" weeks on is the fiscal week that many weeks after today's.
            foreach (var posted in PostedWeeks.Where(p => p.WeeksFromToday.HasValue))
            {
                FiscalWeek week = FiscalWeekOf(today.Date.AddDays(7 * posted.WeeksFromToday.Value));
                posted.Year = week.Year;
                posted.Week = week.Week;
            }
        }

        /// <summary>
        /// Weeks whose schedule a store has posted; each is a notice to its employees until they
        /// acknowledge it.
        /// </summary>
        public List<PostedWeek> PostedWeeks { get; set; } = new List<PostedWeek>();

        public List<ScheduleAcknowledgement> ScheduleAcknowledgements { get; set; } = new List<ScheduleAcknowledgement>();

        public List<ShiftExchangeRecord> ShiftExchanges { get; set; } = new List<ShiftExchangeRecord>();

        /// <summary>
        /// A shift can be posted, exchanged or taken only until this many hours before it starts.
        /// </summary>
        public int ShiftExchangeLockHours { get; set; } = 24;

        public IEnumerable<ShiftRecord> ShiftsOf(int employeeID, DateTime from, DateTime to)
        {
            return Shifts.Where(s => s.EmployeeID == employeeID && s.LocalDate >= from.Date && s.LocalDate <= to.Date).OrderBy(s => s.LocalDate);
        }

        public ShiftRecord FindShift(int employeeID, int storeID, DateTime date)
        {
            return Shifts.FirstOrDefault(s => s.EmployeeID == employeeID && s.StoreID == storeID && s.LocalDate == date.Date);
        }

        public FiscalWeek FiscalWeekOf(DateTime date)
        {
            return FiscalCalendar.GetWeeks().FirstOrDefault(w => w.WeekStartingDate <= date.Date && w.WeekEndingDate >= date.Date);
        }

        public int PaidMinutes(ShiftRecord shift)
        {
            return shift.Activities.Where(a => Activities.Any(x => x.ActivityID == a.ActivityID && x.Paid == true)).Sum(a => a.End - a.Start);
        }

        /// <summary>
        /// The employee's shifts in the days as the app's schedule activities.
        /// </summary>
        public List<ESSEmployeeActivity> ScheduleActivities(int employeeID, DateTime from, DateTime to)
        {
            return ShiftsOf(employeeID, from, to).SelectMany(s => s.Activities.Select(a => new ESSEmployeeActivity
            {
                LocalDate = s.LocalDate,
                StoreID = s.StoreID,
                StoreCode = StoreCode(s.StoreID),
                StoreCodeName = FindStore(s.StoreID)?.StoreCodeName,
                ActivityID = a.ActivityID,
                Start = a.Start,
                End = a.End,
            })).ToList();
        }

        /// <summary>
        /// The code part of a store's "code - name".
        /// </summary>
        public string StoreCode(int storeID)
        {
            return FindStore(storeID)?.StoreCodeName?.Split(" - ")[0];
        }
    }

    public class ShiftPattern
    {
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public Dictionary<DayOfWeek, List<ShiftActivity>> Days { get; set; } = new Dictionary<DayOfWeek, List<ShiftActivity>>();
    }

    /// <summary>
    /// One shift: an employee's activities at a store on a date, in minutes from midnight.
    /// </summary>
    public class ShiftRecord
    {
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public DateTime LocalDate { get; set; }
        public List<ShiftActivity> Activities { get; set; } = new List<ShiftActivity>();
        public short Start => Activities.Min(a => a.Start);
        public short End => Activities.Max(a => a.End);
    }

    /// <summary>
    /// A posted week of a store; NotificationID is the notice the employees see for it.
    /// </summary>
    public class PostedWeek
    {
        public int NotificationID { get; set; }
        public int StoreID { get; set; }
        public short Year { get; set; }
        public byte Week { get; set; }
        /// <summary>
        /// When set, the week is counted from today's at load (0 this week, 1 next week).
        /// </summary>
        public int? WeeksFromToday { get; set; }
    }

    public class ScheduleAcknowledgement
    {
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public short Year { get; set; }
        public byte Week { get; set; }
        public DateTime Acknowledged { get; set; }
    }

    /// <summary>
    /// A shift given away (Given) or offered for another employee's shift (Exchange). Given is the
    /// owner's shift; Taken, for an exchange, the shift asked for. The owner is the shift's
    /// employee until someone accepts, then Given moves to the taker (and Taken to the owner).
    /// </summary>
    public class ShiftExchangeRecord
    {
        public int ID { get; set; }
        public ShiftExchangeType ShiftExchangeType { get; set; }
        public ShiftExchangeState State { get; set; }
        public bool Cancelled { get; set; }
        public int OwnerID { get; set; }
        public int? TakerID { get; set; }
        /// <summary>
        /// The owner's notification that the item was taken.
        /// </summary>
        public int? NotificationID { get; set; }
        public ShiftRecord Given { get; set; }
        public ShiftRecord Taken { get; set; }

        public bool IsOpen => !Cancelled && State == ShiftExchangeState.Requested;
    }

    public class ShiftActivity
    {
        public int ActivityID { get; set; }
        public short Start { get; set; }
        public short End { get; set; }
    }
}
