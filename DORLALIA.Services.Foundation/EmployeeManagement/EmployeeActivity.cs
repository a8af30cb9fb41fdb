using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// One activity of an employee's shift; Start and End are times of day.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeActivity
    {
        public int EmployeeID { get; set; }
        public int ActivityID { get; set; }
        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
    }
}
