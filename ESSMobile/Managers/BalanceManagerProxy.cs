/*
 * Builds JSON request payloads for the balances service and posts them through ServiceManager,
 * returning the deserialized result. Both methods serialize the session, employee ID and date.
 * GetBalances also adds the app employee's number and store ID when App.Singleton.Version is 3 or
 * higher.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ESS.services.Classes;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;

namespace ESSMobile.Managers
{
    public static class BalanceManagerProxy
    {
        #region [ Methods ]

        /// <summary>
        /// Return set of balances for an employee on a date
        /// </summary>
        public static async Task<List<BalanceItem>> GetBalances(Session session, int employeeID, string date)
        {
            // The anonymous object's property names become the JSON keys sent in the request.
            var paramObj = new
            {
                Session = session,
                EmployeeID = employeeID,
                Date = date
            };
            var serializedParam = JsonConvert.SerializeObject(paramObj);
            // The three-key payload is serialized first and replaced only on this branch; for
            // example, version 2 sends three keys and version 3 sends five.
            if (App.Singleton.Version >= 3)
            {
                // These come from App.Singleton.Employee, not from the employeeID argument, so
                // they can describe a different employee.
                var employeeNumber = App.Singleton.Employee.EmployeeNumber;
                var storeID = App.Singleton.Employee.StoreID;
                var paramObj20 = new
                {
                    Session = session,
                    EmployeeID = employeeID,
                    Date = date,
                    EmployeeNumber = employeeNumber,
                    StoreID = storeID
                };
                serializedParam = JsonConvert.SerializeObject(paramObj20);
            }

            return await ServiceManager.PostAsync<List<BalanceItem>>(Service.Balances, "GetBalances", serializedParam);
        }

        /// <summary>
        /// Return the contract data for an employee on a date
        /// </summary>
        public static async Task<ContractBalanceData> GetContractBalance(Session session, int employeeID, string date)
        {
            var paramObj = new
            {
                Session = session,
                EmployeeID = employeeID,
                Date = date
            };
            var serializedParam = JsonConvert.SerializeObject(paramObj);
            // This method has no version check, so it sends the three-key payload at every
            // version.
            return await ServiceManager.PostAsync<ContractBalanceData>(Service.Balances, "GetContractBalance", serializedParam);
        }

        #endregion
    }
}
