/*
 * Holds a location's actual, target, percent-of-last-year and target-variance figures beside the
 * same four for the company, plus over-, under- and almost-target amounts. All are doubles stored
 * as given; nothing here computes the variances or the target bands, so the figures agree only if
 * the code that fills them keeps them consistent.
 */
namespace DORLALIA.Services.Foundation.LandingPage
{
    [T4TS.TypeScriptInterface]
    public class LocationPerformanceData
    {
        public double Actual
        {
            get;
            set;
        }

        public double Target
        {
            get;
            set;
        }

        public double PercentLY
        {
            get;
            set;
        }

        public double SalesTargetVariance
        {
            get;
            set;
        }

        public double OverTarget
        {
            get;
            set;
        }

        public double UnderTarget
        {
            get;
            set;
        }

        public double AlmostTarget
        {
            get;
            set;
        }

        public double CompanyActual
        {
            get;
            set;
        }

        public double CompanyTarget
        {
            get;
            set;
        }

        public double CompanyPercentLY
        {
            get;
            set;
        }

        public double CompanySalesTargetVariance
        {
            get;
            set;
        }
    }
}
