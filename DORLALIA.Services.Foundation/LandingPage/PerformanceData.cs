/*
 * Keys a store's TimePeriodData by DashboardTimePeriods value.
 */
using DORLALIA.Services.Foundation.Common;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [T4TS.TypeScriptInterface]
    public class PerformanceData
    {
        /// <summary>
        /// storeID becomes -1 when no store is passed. The dictionary is created here and
        /// TimePeriods has no setter, so callers fill it through the getter and cannot replace it;
        /// calling Add twice with the same period throws ArgumentException.
        /// </summary>
        public PerformanceData(int storeID = -1)
        {
            this.storeID = storeID;
            this.timePeriods = new Dictionary<DashboardTimePeriods, TimePeriodData>();
        }

        private int storeID;
        public int StoreID
        {
            get
            {
                return this.storeID;
            }
            set
            {
                this.storeID = value;
            }
        }

        private Dictionary<DashboardTimePeriods, TimePeriodData> timePeriods;
        public Dictionary<DashboardTimePeriods, TimePeriodData> TimePeriods
        {
            get
            {
                return this.timePeriods;
            }
        }
    }
}
