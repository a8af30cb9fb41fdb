using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// An employee's contracted hours.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeContract
    {
        public decimal ContractTotal { get; set; }
    }
}
