using System;

namespace DORLALIA.Services.Foundation.Base.Targets
{
    /// <summary>
    /// A target for a non-selling activity.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ActivityTarget
    {
    }
}
