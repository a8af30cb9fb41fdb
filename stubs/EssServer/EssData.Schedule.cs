// Stand-in for the company's ESS server: the employees' shifts, which the schedule, shift
// exchange, soft clock and time card operations read and change.
using System;
using System.Collections.Generic;
using System.Linq;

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
        /// Lays the patterns out as shifts for the weeks around today.
        /// </summary>
        public void LayOutShifts(DateTime today)
        {
            DateTime first = today.Date.AddDays(-7 * ShiftWeeksAround);

            for (DateTime date = first; date <= today.Date.AddDays(7 * ShiftWeeksAround); date = date.AddDays(1))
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
        }

        public IEnumerable<ShiftRecord> ShiftsOf(int employeeID, DateTime from, DateTime to)
        {
            return Shifts.Where(s => s.EmployeeID == employeeID && s.LocalDate >= from.Date && s.LocalDate <= to.Date).OrderBy(s => s.LocalDate);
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

    public class ShiftActivity
    {
        public int ActivityID { get; set; }
        public short Start { get; set; }
        public short End { get; set; }
    }
}
