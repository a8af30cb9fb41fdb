using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A request for time off over one or more days, and the answer to it.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class TimeOffRequest
    {
        public int TimeOffRequestID { get; set; }
        public DateTime Date { get; set; }
        public DateTime RequestDate { get; set; }
        public List<TimeOffRequestDay> Days { get; set; }
        public short StartTime { get; set; }
        public short EndTime { get; set; }
        public short? ApprovedStart { get; set; }
        public short? ApprovedEnd { get; set; }
        public string Notes { get; set; }
        public string ResponseNotes { get; set; }
        public string ApprovedBy { get; set; }
        public TimeOffRequestStates State { get; set; }
    }
}
