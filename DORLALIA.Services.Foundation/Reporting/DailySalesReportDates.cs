/*
 * Carries four dates for a daily sales report: the period, week and year starts, and yesterday.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Reporting
{
    [Serializable]
    [TypeScriptInterface]
    public class DailySalesReportDates
    {
        public DateTime PeriodStart { get; set; }
        public DateTime WeekStart { get; set; }
        public DateTime YearStart { get; set; }
        public DateTime Yesterday { get; set; }
    }
}
