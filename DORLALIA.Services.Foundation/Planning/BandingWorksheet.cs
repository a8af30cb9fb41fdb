/*
 * Holds the settings of one banding worksheet, marked for TypeScript interface generation.
 * Location IDs, KPI names and parent store attribute IDs each travel as one string rather than a
 * list, so their format is set by the code that writes and reads them. The dates, grouping
 * attribute, MinPPOH and Threshold may be null.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Planning
{
    [TypeScriptInterface]
    public class BandingWorksheet
    {
        public int WorksheetID { get; set; }
        public string LocationIDs { get; set; }
        public byte TimePeriodType { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int CurrencyID { get; set; }
        public string KPINames { get; set; }
        public string ParentStoreAttributeIDs { get; set; }
        public string Name { get; set; }
        public int CreatedBy { get; set; }
        public string BandingKPI { get; set; }
        public string ProductivityKPI { get; set; }
        public int? GroupByAttributeID { get; set; }
        public double? MinPPOH { get; set; }
        public double? Threshold { get; set; }
        public bool Generated { get; set; }
        public string RankingKPI { get; set; }
    }
}
