using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A store's contract balances and contract adjustments in minutes, by EmployeeID.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeContractBalance
    {
        public EmployeeContractBalance()
        {
            this.ContractBalances = new Dictionary<int, decimal>();
            this.ContractAdjustments = new Dictionary<int, decimal>();
        }

        public Dictionary<int, decimal> ContractBalances { get; set; }
        public Dictionary<int, decimal> ContractAdjustments { get; set; }
    }
}
