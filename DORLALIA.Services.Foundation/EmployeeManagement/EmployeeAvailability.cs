/*
 * Holds one employee's availability for one weekday of a given week and year, as plain settable
 * properties.
 */
using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// An employee's availability on one day of a week.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeAvailability
    {
        public int EmployeeID { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public short Start { get; set; }
        public short End { get; set; }
        public bool IsPaid { get; set; }
        public bool IsUnavailable { get; set; }
        public bool IsVacation { get; set; }
        /// <summary>
        /// Week and Year are shorts, so Week is wider than FiscalWeek.Week, which is a byte.
        /// </summary>
        public short Week { get; set; }
        public short Year { get; set; }
    }
}
