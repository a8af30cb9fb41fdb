/*
 * One display row of a department hours tracker. The IDs are integers, but targets, totals,
 * variance, hour splits and percentages are held as ready-made strings rather than numbers.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Scheduling
{
    [Serializable]
    [TypeScriptInterface]
    public class DepartmentHoursTrackerRow
    {
        public int RowID { get; set; }
        public int DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string TargetHours { get; set; }
        public string TotalHours { get; set; }
        public string Variance { get; set; }
        public string NonSellingHours { get; set; }
        public string SellingHours { get; set; }
        public string NonSellingPercentage { get; set; }
        public string SellingPercentage { get; set; }
    }
}
