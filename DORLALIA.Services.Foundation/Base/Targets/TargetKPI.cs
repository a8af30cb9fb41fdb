using System;

namespace DORLALIA.Services.Foundation.Base.Targets
{
    /// <summary>
    /// A KPI that targets are set for.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class TargetKPI
    {
        public int KPIID { get; set; }
    }
}
