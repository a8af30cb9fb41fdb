/*
 * Holds the values charted for one slot on one day: recommended coverage, scheduled selling and
 * non-selling, auto-scheduled and available capacity, plus a display time.
 */
namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class SchedulingChartItem
    {
        public double RecommendedCoverage { get; set; }

        public double ScheduledSelling { get; set; }

        public double ScheduledNonSelling { get; set; }

        public string Time { get; set; }

        public int Slot { get; set; }

        public double AutoScheduled { get; set; }

        public int Day { get; set; }

        public double AvailableCapacity { get; set; }
    }
}
