/*
 * Loads the signed-in employee's performance, ranks, leaderboards and streaks through
 * RankingsManagerProxy. A single shared instance is created lazily. Every call sends the session,
 * StoreID and EmployeeNumber, plus yesterday's date as a string. Each result goes to an optional
 * callback and is then returned.
 */
using ESS.services.Classes;
using System;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public class RankingsManager
    {
        static RankingsManager instance;
        public static RankingsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RankingsManager();
                }

                return instance;
            }
        }

        public async Task<EmployeePerformance> GetEmployeePerformance(Action<EmployeePerformance> callback)
        {
            // The date is the device's local date minus one day. For example, on the first of a
            // month it becomes the last day of the previous month. Formatting with the invariant
            // culture keeps it as Gregorian yyyy-MM-dd with ASCII digits, whatever the device's
            // culture.
            var result = await RankingsManagerProxy.GetEmployeePerformance(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, App.Singleton.Employee.EmployeeNumber, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

            // Invoked only when a callback was given, and before the result is returned.
            callback?.Invoke(result);

            return result;
        }

        public async Task<EmployeeRanks> GetEmployeeRanks(Action<EmployeeRanks> callback)
        {
            // This call and the two below build the same yesterday-date string, so all four
            // ranking queries refer to one day.
            var result = await RankingsManagerProxy.GetEmployeeRanks(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, App.Singleton.Employee.EmployeeNumber, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

            callback?.Invoke(result);

            return result;
        }

        public async Task<EmployeeLeaderboards> GetEmployeeLeaderboards(Action<EmployeeLeaderboards> callback)
        {
            var result = await RankingsManagerProxy.GetEmployeeLeaderboards(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, App.Singleton.Employee.EmployeeNumber, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

            callback?.Invoke(result);

            return result;
        }

        public async Task<EmployeeStreaks> GetEmployeeStreaks(Action<EmployeeStreaks> callback)
        {
            var result = await RankingsManagerProxy.GetEmployeeStreaks(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, App.Singleton.Employee.EmployeeNumber, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

            callback?.Invoke(result);

            return result;
        }
    }
}
