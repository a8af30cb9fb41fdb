using System;

namespace DORLALIA.Services.Foundation.Communication
{
    /// <summary>
    /// Counts of communications read and acknowledged.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class CommunicationDashboardStats
    {
    }
}
