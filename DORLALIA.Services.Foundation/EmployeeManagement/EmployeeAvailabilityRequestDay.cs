using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// One weekday of an availability, in minutes from midnight; the second range is optional.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeAvailabilityRequestDay
    {
        public DayOfWeek DayOfWeek { get; set; }
        public short Start { get; set; }
        public short End { get; set; }
        public short? StartTwo { get; set; }
        public short? EndTwo { get; set; }
        public bool Unavailable { get; set; }
    }
}
