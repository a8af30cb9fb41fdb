using System;

namespace DORLALIA.Services.Foundation.Dashboard
{
    /// <summary>
    /// A KPI shown on a dashboard.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DashboardKPI
    {
        public int KPIID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
