/*
 * Forwards three shift exchange actions to the proxy and adds the current session and employee id.
 * Callers pass only the store, business date and activities, plus the replacement shift for an
 * exchange. The result reaches the caller both through the awaited task and through the callback.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ExchangeShiftRequestResult = DORLALIA.Services.Foundation.EmployeeManagement.ExchangeShiftRequestResult;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Wraps the ShiftExchange proxy calls in the signed-in employee's session. Each method awaits
    /// the proxy, then passes its result to the optional callback and returns that same value.
    /// </summary>
    public class ShiftExchangeManager
	{
		#region "Singleton"

		private static ShiftExchangeManager instance;
		public static ShiftExchangeManager Instance
		{
			get
			{
				if (instance == null)
				{
					// Created on first use; later calls share it.
					instance = new ShiftExchangeManager();
				}

				return instance;
			}
		}

		#endregion

		public async Task<ExchangeShiftRequestResult> ExchangeShiftRequest(int storeID, string businessDate, string activities, Action<ExchangeShiftRequestResult> callback = null)
		{
			// Session and EmployeeID are read from App.Singleton.Employee at call time, so a
			// signed-in employee must already be set.
			var result = await ShiftExchangeManagerProxy.ExchangeShiftRequest(App.Singleton.Employee.Session, businessDate, activities, App.Singleton.Employee.EmployeeID, storeID);

			// Runs once the proxy call completes and before the task finishes, with the same value
			// the caller awaits.
			if (callback != null)
				callback(result);

			return result;
		}

		/// <summary>
		/// Unlike ExchangeShiftRequest, callback has no default here, but null is still accepted.
		/// </summary>
		public async Task<PostShiftResult> PostShift(string businessDate, string activities, int storeID, Action<PostShiftResult> callback)
		{
			var result = await ShiftExchangeManagerProxy.PostShift(App.Singleton.Employee.Session, businessDate, activities, App.Singleton.Employee.EmployeeID, storeID);

			if (callback != null)
				callback(result);

			return result;
		}

		public async Task<ExchangeShiftResult> ExchangeShift(int storeID, string businessDate, string activities, string replacementShift, Action<ExchangeShiftResult> callback)
		{
			// This proxy call takes storeID second, unlike the other two, which take it last.
			var result = await ShiftExchangeManagerProxy.ExchangeShift(App.Singleton.Employee.Session, storeID, businessDate, activities, App.Singleton.Employee.EmployeeID, replacementShift);

			if (callback != null)
				callback(result);

			return result;
		}
	}
}
