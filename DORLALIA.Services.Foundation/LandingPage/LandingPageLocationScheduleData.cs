/*
 * Holds schedule figures for a location's landing page: four integer store counts and three double
 * values, all marked for TypeScript interface generation.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [TypeScriptInterface]
    public class LandingPageLocationScheduleData
    {
        public int StoresNotPostingSchedule { get; set; }
        
        public int StoresBelow90PeakCoverage { get; set; }
       
        public int StoresOverAllowableHours { get; set; }
        
        public int StoresUnderAllowableHours { get; set; }
        
        public double UnassignedShiftPercent { get; set; }
        
        public double ESSEnrollment { get; set; }
        
        public double ESSEngagement { get; set; }        
    }
}
