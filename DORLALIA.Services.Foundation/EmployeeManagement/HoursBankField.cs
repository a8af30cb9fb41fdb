using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A bank of hours (vacation, sick...) that time off is taken from.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class HoursBankField
    {
        public byte Type { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public bool AllowNegativeBalances { get; set; }
    }
}
