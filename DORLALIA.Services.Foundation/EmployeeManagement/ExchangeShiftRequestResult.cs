using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Whether a shift can be exchanged, and the shifts offered for it.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ExchangeShiftRequestResult
    {
        public Common.ExchangeShiftRequestResult Result { get; set; }
        public List<Shift> Shifts { get; set; }
    }
}
