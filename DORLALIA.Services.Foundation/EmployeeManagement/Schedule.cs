using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A week's schedule: each day's activities and shift requests.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Schedule
    {
        public List<EmployeeActivity>[] ShiftRequests { get; set; }
        public List<EmployeeActivity>[] Days { get; set; }
        public string ScheduleHash { get; set; }
    }
}
