using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// A payroll and scheduling zone.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Zone
    {
        /// <summary>
        /// A new zone has no rules and no daily or weekly overtime threshold.
        /// </summary>
        public Zone()
        {
            this.OvertimeThresholdByDay = Constants.NullOvertimeThresholdByDay;
            this.OvertimeThresholdByWeek = Constants.NullOvertimeThresholdByWeek;
            this.ZoneRules = new Dictionary<byte, List<ZoneRule>>();
        }

        public bool SoftClockAlert { get; set; }
        public short ContractTypeID { get; set; }
        public double HolidayMultiplier { get; set; }
        public double OverTimeMultiplier { get; set; }
        /// <summary>
        /// Hours a day after which overtime starts; Constants.NullOvertimeThresholdByDay means none.
        /// </summary>
        public double OvertimeThresholdByDay { get; set; }
        /// <summary>
        /// Hours a week after which overtime starts; Constants.NullOvertimeThresholdByWeek means none.
        /// </summary>
        public double OvertimeThresholdByWeek { get; set; }
        /// <summary>
        /// The premium rules of each day, keyed by DayOfWeek cast to byte (Sunday is 0).
        /// </summary>
        public Dictionary<byte, List<ZoneRule>> ZoneRules { get; set; }
    }
}
