using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// A premium window of a zone's day: minutes from Start up to, not including, End (business day
    /// minutes) are paid at Multiplier, or at HolidayMultiplier on a holiday.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ZoneRule
    {
        public ZoneRule()
        {
            this.Multipliers = new List<ZoneRuleMultiplier>();
        }

        /// <summary>
        /// A rule covering the single minute given.
        /// </summary>
        public ZoneRule(short minute, double multiplier, double holidayMultiplier)
            : this()
        {
            this.Start = minute;
            this.End = (short)(minute + 1);
            this.Multiplier = multiplier;
            this.HolidayMultiplier = holidayMultiplier;
        }

        public short Start { get; set; }
        public short End { get; set; }
        public double Multiplier { get; set; }
        /// <summary>
        /// Null means the zone's holiday multiplier applies.
        /// </summary>
        public double? HolidayMultiplier { get; set; }
        /// <summary>
        /// Multipliers of the rule by employee status.
        /// </summary>
        public List<ZoneRuleMultiplier> Multipliers { get; set; }
    }
}
