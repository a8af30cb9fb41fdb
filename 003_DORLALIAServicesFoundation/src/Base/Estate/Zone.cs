using System;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// A payroll and scheduling zone.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Zone
    {
        public bool SoftClockAlert { get; set; }
    }
}
