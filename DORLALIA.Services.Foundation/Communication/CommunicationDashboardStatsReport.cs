using System;

namespace DORLALIA.Services.Foundation.Communication
{
    /// <summary>
    /// The read and acknowledged counts per document.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class CommunicationDashboardStatsReport
    {
    }
}
