using System;

namespace DORLALIA.Services.Foundation.Scheduling
{
    /// <summary>
    /// The coverage recommended for one slot of the day.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class RecommendedCoverageSlot
    {
    }
}
