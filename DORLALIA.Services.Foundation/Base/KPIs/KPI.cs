using System;

namespace DORLALIA.Services.Foundation.Base.KPIs
{
    /// <summary>
    /// A KPI with its format and the tolerances its figures are coloured by; EmployeeRanking orders the KPIs employees are ranked on.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class KPI : IBaseKPI
    {
        public int KPIID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Expression { get; set; }
        public string ReturnType { get; set; }
        public byte NumberFormatID { get; set; }
        public byte Precision { get; set; }
        public byte DashboardPrecision { get; set; }
        public int? EmployeeRanking { get; set; }
        public double NegativeTolerance { get; set; }
        public double PositiveTolerance { get; set; }
        public double GreenNegativeTolerance { get; set; }
        public double GreenPositiveTolerance { get; set; }
    }
}
