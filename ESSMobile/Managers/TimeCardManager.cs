/*
 * Forwards time card queries and employee decisions to TimeCardManagerProxy, adding the session
 * and employee ID of App.Singleton.Employee, which must therefore be set before any call. Each
 * method awaits the proxy, hands the result to an optional callback, then returns the same result
 * so callers can use either style.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using ESS.services.Classes;
using DORLALIA.Services.Foundation.Common;


namespace ESSMobile.Managers
{
    public class TimeCardManager
	{
		#region "Singleton"

		private static TimeCardManager instance;
		/// <summary>
		/// Created on first read and shared by every later caller; the class keeps no other state
		/// between calls.
		/// </summary>
		public static TimeCardManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new TimeCardManager();
				}

				return instance;
			}
		}

		#endregion

		public async Task<List<ESS.services.Classes.TimeCardItem>> GetTimeCardItems(short year, byte week, long? taReconciliationID = null, Action<List<ESS.services.Classes.TimeCardItem>> callback = null)
		{
			var result = await TimeCardManagerProxy.GetTimeCardItems(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, year, week, taReconciliationID);

			if (callback != null)
				callback(result);

			return result;
		}

		public async Task<long> GetTAReconciliationID(int storeID, short shiftStart, string date, Action<long> callback = null)
		{
			// The proxy takes the date before shiftStart, the reverse of this method's own
			// parameter order.
			var result = await TimeCardManagerProxy.GetTAReconciliationID(App.Singleton.Employee.Session, storeID, App.Singleton.Employee.EmployeeID, date, shiftStart);

            if (callback != null)
                callback(result);

            return result;
		}

		public async Task<bool> SaveEmployeeDecision(long taReconciliationID, TimeCardStatus timeCardStatus, string comment, Action<bool> callback = null)
		{
			bool success = await TimeCardManagerProxy.SaveEmployeeDecision(App.Singleton.Employee.Session, taReconciliationID, timeCardStatus, comment);

			if(callback != null)
				callback(success);

			return success;
		}
	}
}
