/*
 * Describes target status by year and week: each TargetSummaryWeek holds a list of per-KPI byte
 * states, and both classes are exported to TypeScript.
 */
using System.Collections.Generic;
using T4TS;

namespace DORLALIA.Services.Foundation.Planning
{
    [TypeScriptInterface]
    public class TargetSummaryWeek
    {
        public short Year { get; set; }
        public short Week { get; set; }
        public List<WeekTargetStatus> Statuses { get; set; }
    }

    [TypeScriptInterface]
    public class WeekTargetStatus
    {
        public string KPIName { get; set; }
        public byte State { get; set; }
    }
}
