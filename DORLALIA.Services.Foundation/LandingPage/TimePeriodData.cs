/*
 * Stores one time period's actual and target figures, the last-year figure, the variances against
 * target and against last year, and a full target, each in a private double behind a get/set
 * property. Values are stored as given and no variance is computed from actual and target, so a
 * caller that changes Actual must update the variances itself.
 */
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [T4TS.TypeScriptInterface]
    public class TimePeriodData
    {
        /// <summary>
        /// Zeroes every figure, which matches the CLR default for double fields.
        /// </summary>
        public TimePeriodData()
        {
            this.actual = 0;
            this.target = 0;
            this.ly = 0;
            this.targetVariance = 0;
            this.lyVariance = 0;
            this.fullTarget = 0;
        }

        /// <summary>
        /// All six parameters are doubles, so swapping two of them, such as target and ly, still
        /// compiles. Pass them in the order actual, target, ly, targetVariance, lyVariance,
        /// fullTarget, or use named arguments.
        /// </summary>
        public TimePeriodData(double actual, double target, double ly, double targetVariance, double lyVariance, double fullTarget)
        {
            this.actual = actual;
            this.target = target;
            this.ly = ly;
            this.targetVariance = targetVariance;
            this.lyVariance = lyVariance;
            this.fullTarget = fullTarget;
        }

        private double actual;
        public double Actual
        {
            get
            {
                return this.actual;
            }

            set
            {
                this.actual = value;
            }
        }

        private double target;
        public double Target
        {
            get
            {
                return this.target;
            }

            set
            {
                this.target = value;
            }
        }

        private double ly;
        public double LY
        {
            get
            {
                return this.ly;
            }

            set
            {
                this.ly = value;
            }
        }

        private double targetVariance;
        public double TargetVariance
        {
            get
            {
                return this.targetVariance;
            }

            set
            {
                this.targetVariance = value;
            }
        }

        private double lyVariance;
        public double LYVariance
        {
            get
            {
                return this.lyVariance;
            }

            set
            {
                this.lyVariance = value;
            }
        }

        private double fullTarget;
        public double FullTarget
        {
            get
            {
                return this.fullTarget;
            }

            set
            {
                this.fullTarget = value;
            }
        }
    }
}
