using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// One entry of an employee's day for payroll: minutes of one activity from Start up to End
    /// (business day minutes), with the minutes they are paid for.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DailyMinutes
    {
        public ActivityWorkTypes ActivityType { get; set; }
        public int ActivityTypeID { get; set; }
        public bool IsReconciled { get; set; }
        public bool IsPresent { get; set; }
        public double MinutesWorked { get; set; }
        public short Start { get; set; }
        public short End { get; set; }

        /// <summary>
        /// Counts the minutes from Start up to End that fall in a zone rule paying more than the
        /// plain rate. A day without rules (null) has none.
        /// </summary>
        internal double GetPremiumMinutes(Dictionary<int, ZoneRule> zoneRules)
        {
            double premiumMinutes = 0;

            for (int minute = Start; minute < End; minute++)
            {
                if (zoneRules != null && zoneRules.ContainsKey(minute) && zoneRules[minute].Multiplier > 1)
                {
                    premiumMinutes++;
                }
            }

            return premiumMinutes;
        }
    }
}
