using System.Collections.Generic;
using System.Threading.Tasks;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ESS.services.Classes;

namespace ESSMobile.Managers
{
    /// <summary>
    /// BalanceManager that gets all balances from the sever.
    /// </summary>
    public class BalanceManager
    {
		private static BalanceManager instance;
		/// <summary>
		/// A singleton instance of the BalanceManager.
		/// </summary>
		public static BalanceManager Instance
		{
			get
			{
				if (instance == null) instance = new BalanceManager();
				return instance;
			}
		}

        /// <summary>
        /// GetBalances source from the sever.
        /// </summary>
        public async Task<List<BalanceItem>> GetBalances(string date, System.Action<List<BalanceItem>> callback)
        {
            // Session and employee ID are read from App.Singleton.Employee at call time, so an
            // employee must be set before this is called.
            List<BalanceItem> result = await BalanceManagerProxy.GetBalances(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, date);
            // The callback, when not null, gets the same result that is returned.
            callback?.Invoke(result);
            return result;
        }
        /// <summary>
        /// GetContractBalance source from the sever.
        /// </summary>
        public async Task<ContractBalanceData> GetContractBalance(string date, System.Action<ContractBalanceData> callback)
        {
            // Same pattern as GetBalances: the current employee's session and ID, with the
            // callback skipped when null.
            ContractBalanceData result = await BalanceManagerProxy.GetContractBalance(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, date);
            callback?.Invoke(result);
            return result;
        }
    }
}
