using System;

namespace DORLALIA.Services.Foundation.Reporting
{
    /// <summary>
    /// A report that can be scheduled.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Report
    {
        public int ReportID { get; set; }
    }
}
