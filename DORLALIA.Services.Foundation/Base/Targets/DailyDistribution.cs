using System;

namespace DORLALIA.Services.Foundation.Base.Targets
{
    /// <summary>
    /// The share of a target that falls on one day of the week.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DailyDistribution
    {
        public DayOfWeek DayOfWeek { get; set; }
        public double Value { get; set; }
    }
}
