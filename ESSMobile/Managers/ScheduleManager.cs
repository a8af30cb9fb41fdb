/*
 * Fetches weekly and monthly schedules and acknowledges a schedule week for the employee held by
 * App.Singleton. Each call reads that employee's session, store, ID and the app culture at call
 * time, so an employee must be signed in first or the access throws. Callers may await the task or
 * pass a callback, and both get the same value.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using ESS.services.Classes;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Wraps the Schedule proxy calls in the signed-in employee's session. Each method awaits
    /// the proxy, then passes its result to the optional callback and returns that same value.
    /// </summary>
    public class ScheduleManager
	{
		#region "Singleton"

		/// <summary>
		/// Created on the first read of Instance and never replaced afterwards.
		/// </summary>
		private static ScheduleManager instance;
		public static ScheduleManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ScheduleManager();
				}

				return instance;
			}
		}

		#endregion

		public async Task<List<ESSEmployeeActivity>> GetWeeklySchedule(string week, Action<List<ESSEmployeeActivity>> callback = null)
		{
			var result = await ScheduleManagerProxy.GetWeeklySchedule(App.Singleton.Employee.Session, week, App.Singleton.Culture);

			// The callback runs before the returned task completes, so an exception it throws
			// faults that task.
			if (callback != null)
				callback(result);

			return result;
		}

		public async Task<List<ESSEmployeeActivity>> GetMonthlySchedule(string datestring, Action<List<ESSEmployeeActivity>> callback = null)
		{
			var result = await ScheduleManagerProxy.GetMonthlySchedule(App.Singleton.Employee.Session, datestring, App.Singleton.Culture);

			if (callback != null)
				callback(result);

			return result;
		}

		/// <summary>
		/// The callback parameter has no default here, but null is still accepted and skipped.
		/// </summary>
		public async Task<bool> AcknowledgeWeeklySchedule(short year, byte week, Action<bool> callback)
		{
			var result = await ScheduleManagerProxy.AcknowledgeWeeklySchedule(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, App.Singleton.Employee.EmployeeID, year, week);

			if (callback != null)
				callback(result);

			return result;
		}
	}
}
