/*
 * Reads performance, ranks, leaderboards and streaks for one employee from the Rankings service.
 * All four calls send the same message of session, storeID, employeeNumber and yesterday. They
 * differ only in the operation name and the type the response is converted to.
 */
using ESS.services.Classes;
using Newtonsoft.Json;
using Fenbero.services.Classes;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class RankingsManagerProxy
    {
        /// <summary>
        /// The yesterday value is passed through as the caller formats it; nothing here parses or
        /// checks it. The employee is named by employeeNumber as a string, not by a numeric
        /// employee ID.
        /// </summary>
        public static async Task<EmployeePerformance> GetEmployeePerformance(Session session, int storeID, string employeeNumber, string yesterday)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, storeID = storeID, employeeNumber = employeeNumber, yesterday = yesterday });
            return await ServiceManager.PostAsync<EmployeePerformance>(Service.Rankings, "GetEmployeePerformance", msg);
        }

        public static async Task<EmployeeRanks> GetEmployeeRanks(Session session, int storeID, string employeeNumber, string yesterday)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, storeID = storeID, employeeNumber = employeeNumber, yesterday = yesterday });
            return await ServiceManager.PostAsync<EmployeeRanks>(Service.Rankings, "GetEmployeeRanks", msg);
        }

        /// <summary>
        /// The message is built exactly as in the other three calls, so a change to the message
        /// shape must be made in all four.
        /// </summary>
        public static async Task<EmployeeLeaderboards> GetEmployeeLeaderboards(Session session, int storeID, string employeeNumber, string yesterday)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, storeID = storeID, employeeNumber = employeeNumber, yesterday = yesterday });
            return await ServiceManager.PostAsync<EmployeeLeaderboards>(Service.Rankings, "GetEmployeeLeaderboards", msg);
        }

        public static async Task<EmployeeStreaks> GetEmployeeStreaks(Session session, int storeID, string employeeNumber, string yesterday)
        {
            var msg = JsonConvert.SerializeObject(new { session = session, storeID = storeID, employeeNumber = employeeNumber, yesterday = yesterday });
            return await ServiceManager.PostAsync<EmployeeStreaks>(Service.Rankings, "GetEmployeeStreaks", msg);
        }
    }
}
