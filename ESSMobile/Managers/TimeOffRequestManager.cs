/*
 * Wraps proxy calls for time-off requests, leave balances and hours bank fields on behalf of the
 * employee in App.Singleton.Employee, whose session, employee ID and store ID are read fresh on
 * each call. Dates cross to the proxies as yyyy-MM-dd strings built with the invariant culture.
 * Every method awaits its proxy, passes the result to an optional callback and then returns it, so
 * a caller can use either style; if the proxy throws, the callback is skipped.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Generic;

using DORLALIA.Services.Foundation.EmployeeManagement;

using ESS.services.Classes;

namespace ESSMobile.Managers
{
    public class TimeOffRequestManager
    {
        #region "Singleton"

        private static TimeOffRequestManager instance;
        /// <summary>
        /// Built lazily on first access and reused afterwards.
        /// </summary>
        public static TimeOffRequestManager Instance
        {
            get 
            {
				if (instance == null)
				{
					instance = new TimeOffRequestManager();
				}

				return instance;
            }
        }

        #endregion

        public async Task<List<TimeOffRequest>> GetAllTimeOffRequests(Action<List<TimeOffRequest>> callback = null)
        {
            // Today's date is sent alongside the employee and store, so the answer depends on the
            // day the call is made.
            var result = await TimeOffRequestManagerProxy.GetAllTimeOffRequests(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, App.Singleton.Employee.StoreID, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

            if (callback != null)
                callback(result);
            
			return result;
        }

        public async Task<List<TimeOffRequest>> GetTimeOffRequests(DateTime start, DateTime end, Action<List<TimeOffRequest>>callback = null)
        {
			// Invariant formatting keeps the strings independent of the device culture, and any
			// time of day in start and end is dropped.
			var result = await TimeOffRequestManagerProxy.GetTimeOffRequests(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, App.Singleton.Employee.StoreID, start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), end.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

			if (callback != null)
				callback(result);

			return result;
		}
		
		public async Task<bool> DeleteTimeOffRequest(int requestID, Action<bool>callback = null)
		{
			var success = await TimeOffRequestManagerProxy.DeleteTimeOffRequest(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, App.Singleton.Employee.StoreID, requestID);

			if (callback != null)
				callback(success);

			return success;
		}

		/// <summary>
		/// Approved requests go through their own proxy call rather than the one
		/// DeleteTimeOffRequest uses.
		/// </summary>
		public async Task<bool> DeleteApprovedTimeOffRequest(int requestID, Action<bool>callback = null)
		{
			var success = await TimeOffRequestManagerProxy.DeleteApprovedTimeOffRequest(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, App.Singleton.Employee.StoreID, requestID);

			if (callback != null)
				callback(success);

			return success;
		}

        public async Task<List<HoursBankField>> GetHoursBankFields(Action<List<HoursBankField>>callback = null)
        {            
            // Needs only the session and its culture, not the employee or store.
            var result = await FoundationManagerProxy.GetHoursBankFields(App.Singleton.Employee.Session, App.Singleton.Employee.Session.Culture);

			if (callback != null)
				callback(result);

			return result;
        }
        
		public async Task<List<BalanceItem>> GetBalances(string date, Action<List<BalanceItem>> callback = null)
		{
            // A null or empty date falls back to today, in the same format as the other dates.
            if (string.IsNullOrEmpty(date))
               date = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

			var result = await BalanceManagerProxy.GetBalances(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, date);

			if (callback != null)
				callback(result);

			return result;
		}

        /// <summary>
        /// Sends only the date part of both bounds, formatted the same way SendTimeOffRequest
        /// formats them.
        /// </summary>
        public async Task<bool> CheckTimeOffRequest(DateTime fromDate, DateTime toDate, Action<bool>callback = null)
        {
			var result = await TimeOffRequestManagerProxy.CheckTimeOffRequest(
				App.Singleton.Employee.Session,
				App.Singleton.Employee.EmployeeID,
				App.Singleton.Employee.StoreID,
				fromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
				toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

			if (callback != null)
				callback(result);

			return result;
		}

        public async Task<bool> SendTimeOffRequest(DateTime fromDate, DateTime toDate, double startTime, double endTime, string notes, List<byte>dayRequestTypes, int unitsType, Action<bool>callback = null)
        {
			var result = await TimeOffRequestManagerProxy.SendTimeOffRequest(
                App.Singleton.Employee.Session,
                App.Singleton.Employee.EmployeeID,
                App.Singleton.Employee.StoreID,
                fromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                (short)startTime, (short)endTime, notes, dayRequestTypes, unitsType);

			if (callback != null)
				callback(result);

			return result;
		}
    }
}
