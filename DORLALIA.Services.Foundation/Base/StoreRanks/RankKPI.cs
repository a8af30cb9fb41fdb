using System;

namespace DORLALIA.Services.Foundation.Base.StoreRanks
{
    /// <summary>
    /// A KPI that store ranks are calculated on.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class RankKPI
    {
        public int KPIID { get; set; }
    }
}
