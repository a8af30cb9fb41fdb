/*
 * Holds today's and this week's peak and total coverage, marked for TypeScript interface
 * generation.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [TypeScriptInterface]
    public class LandingCoverageData
    {
        public double TodayPeakCoverage { get; set; }

        public double TodayTotalCoverage { get; set; }

        public double WeekPeakCoverage { get; set; }

        public double WeekTotalCoverage { get; set; }
    }
}
