/*
 * Groups store visit figures: an integer count of open scheduled visits plus three double values,
 * marked for TypeScript interface generation.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [TypeScriptInterface]
    public class LandingPageLocationStoreVisitData
    {
        public int OpenScheduledVisits { get; set; }

        public double YTDAuditScores { get; set; }
        
        public double CompletedStoreVisits { get; set; }

        public double CompletedActionPlans { get; set; }
    }
}
