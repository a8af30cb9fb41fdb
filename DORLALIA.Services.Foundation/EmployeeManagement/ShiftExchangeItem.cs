using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A shift given away or offered in exchange, and the shift taken for it.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ShiftExchangeItem
    {
        public int ID { get; set; }
        public ShiftExchangeType ShiftExchangeType { get; set; }
        public ShiftExchangeState State { get; set; }
        public string StoreCode { get; set; }
        public bool IsForUnavailable { get; set; }
        public DateTime GivenShiftStartDateTime { get; set; }
        public DateTime? TakenShiftStartDateTime { get; set; }
        public List<EmployeeActivity> GivenShift { get; set; }
        public List<EmployeeActivity> TakenShift { get; set; }
    }
}
