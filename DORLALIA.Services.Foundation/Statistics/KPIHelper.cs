using System;

namespace DORLALIA.Services.Foundation.Statistics
{
    /// <summary>
    /// Helper data for one KPI of a statistics range.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class KPIHelper
    {
    }
}
