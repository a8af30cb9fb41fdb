/*
 * Holds an integer exception count and three double arrays for scheduled, reconciled and target
 * hours, exported to TypeScript.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [TypeScriptInterface]
    public class LandingPageTAData
    {
        public int Exception { get; set; }

        public double[] ScheduledHours { get; set; }

        public double[] ReconciledHours { get; set; }

        public double[] TargetHours { get; set; }
    }
}
