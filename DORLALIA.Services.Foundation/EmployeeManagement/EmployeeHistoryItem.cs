using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A change of an employee's status, from its date on.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeHistoryItem
    {
        public DateTime ChangeDate { get; set; }
        public byte EmployeeStatusID { get; set; }
    }
}
