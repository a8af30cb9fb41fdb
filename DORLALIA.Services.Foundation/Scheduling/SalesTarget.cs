using System;

namespace DORLALIA.Services.Foundation.Scheduling
{
    /// <summary>
    /// A sales target that schedule generation follows.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class SalesTarget
    {
    }
}
