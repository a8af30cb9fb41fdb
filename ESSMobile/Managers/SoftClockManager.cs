/*
 * Fetches a schedule and soft-clock stores, and saves a clock-in, for the employee signed in to
 * App.Singleton. All three methods read that employee's Session when called, so one must be signed
 * in before any call.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using ESS.services.Classes;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Wraps the SoftClock proxy calls in the signed-in employee's session. Each method awaits
    /// the proxy, then passes its result to the optional callback and returns that same value.
    /// </summary>
    public class SoftClockManager
	{
		#region "Singleton"

		private static SoftClockManager instance;
		public static SoftClockManager Instance
		{
			get
			{
				// Created on first read; every later read returns the same object.
				if (instance == null)
				{
					instance = new SoftClockManager();
				}

				return instance;
			}
		}

		#endregion

		public async Task<List<ScheduleEvent>> GetScheduleForSoftClock(string startDate, string endDate, Action<List<ScheduleEvent>> callback)
		{
			// Only the date strings come from the caller; employee ID and culture come from the
			// app.
			var result = await SoftClockManagerProxy.GetSchedule(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, App.Singleton.Culture, startDate, endDate);

			// The callback runs before the returned task completes, so it sees the result before
			// any awaiting caller does.
			if (callback != null)
				callback(result);

			return result;
		}

		public async Task<List<SoftClockStore>> GetStoresForSoftClock(Action<List<SoftClockStore>> callback)
		{
			var result = await SoftClockManagerProxy.GetStoresForSoftClock(App.Singleton.Employee.Session);

			if (callback != null)
				callback(result);

			return result;
		}

		public async Task<string> SaveClockIn(int storeID, string storeCode, string longitude, string latitude, int geoMessage, bool noSchedule, Action<string> callback)
		{
			// The proxy gets the session, then the store and employee, location, flags and
			// culture, in that order.
			var result = await SoftClockManagerProxy.SaveClockIn(App.Singleton.Employee.Session, storeID, storeCode, App.Singleton.Employee.EmployeeID, longitude, latitude, geoMessage, noSchedule, App.Singleton.Culture);

			if (callback != null)
				callback(result);

			return result;
		}
	}
}
