using System;

namespace DORLALIA.Services.Foundation.Base.Fiscal
{
    /// <summary>
    /// One week of the fiscal calendar.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class FiscalWeek
    {
        public short Year { get; set; }
        public byte Week { get; set; }
        public DateTime WeekStartingDate { get; set; }
        public DateTime WeekEndingDate { get; set; }
    }
}
