using System;

namespace ESS.services.Classes
{
    /// <summary>
    /// An employee's KPI figures over one time period (WTD, PTD, QTD).
    /// </summary>
    public class EmployeePerformanceItem
    {
        public string TimePeriod { get; set; }
        public double KPI1Value { get; set; }
        public double KPI2Value { get; set; }
        public double KPI3Value { get; set; }
        public double? KPI4Value { get; set; }
        public double? KPI5Value { get; set; }
        public double SalesTarget { get; set; }
        public int SegmentCount { get; set; }
        public int SegmentSuccessCount { get; set; }
    }
}
