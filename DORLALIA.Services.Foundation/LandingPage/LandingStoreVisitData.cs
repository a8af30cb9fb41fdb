/*
 * Holds actual and target audit scores and completed and total action plans as doubles, marked for
 * TypeScript generation.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [TypeScriptInterface]
    public class LandingStoreVisitData
    {
        public double YTDAuditScoresActual { get; set; }
        public double YTDAuditScoresTarget { get; set; }

        public double ActionPlansCompleted { get; set; }

        public double ActionPlansTotal { get; set; }
    }
}
