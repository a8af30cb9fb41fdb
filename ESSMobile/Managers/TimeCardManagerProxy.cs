/*
 * Async wrappers for the time-card service. Each wraps the session and its arguments in an
 * anonymous object and serializes it to JSON with property names equal to parameter names. It
 * posts that JSON to a named operation on Service.TimeCards and returns the typed result. Results
 * are returned as given; no checks happen here.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ESSMobile.Helpers;
using Fenbero.services.Classes;
using ESS.services.Classes;
using System.Threading.Tasks;
using DORLALIA.Services.Foundation.Common;

namespace ESSMobile.Managers
{
    public static class TimeCardManagerProxy
    {
        /// <summary>
        /// Year is an Int16 and week a Byte, so week can only range 0–255. A null
        /// taReconciliationID is serialized as a JSON null.
        /// </summary>
        public static async Task<List<TimeCardItem>> GetTimeCardItems(Session session, Int32 employeeID, Int16 year, Byte week, long? taReconciliationID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, year = year, week = week, taReconciliationID = taReconciliationID });
            return await ServiceManager.PostAsync<List<TimeCardItem>>(Service.TimeCards, "GetTimeCardItems", strParams);
        }

        /// <summary>
        /// Dates are strings and shiftStart an Int16; the result comes back as a long.
        /// </summary>
        public static async Task<long> GetTAReconciliationID(Session session, Int32 storeID, Int32 employeeID, String date, Int16 shiftStart)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, employeeID = employeeID, date = date, shiftStart = shiftStart });
            return await ServiceManager.PostAsync<long>(Service.TimeCards, "GetTAReconciliationID", strParams);
        }

        /// <summary>
        /// The caller's status value and comment are sent for a single reconciliation ID.
        /// </summary>
        public static async Task<bool> SaveEmployeeDecision(Session session, long taReconciliationID, TimeCardStatus timeCardStatus, String comment)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, taReconciliationID = taReconciliationID, timeCardStatus = timeCardStatus, comment = comment });
            return await ServiceManager.PostAsync<bool>(Service.TimeCards, "SaveEmployeeDecision", strParams);
        }

        public static async Task<bool> SaveAcceptAllTAEmployeeDecisions(Session session, string employeeDecisions)
        {
            // employeeDecisions is already a string, so it is embedded as a JSON string value. Any
            // JSON it holds ends up escaped inside the body.
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeDecisions = employeeDecisions });
            return await ServiceManager.PostAsync<bool>(Service.TimeCards, "SaveAcceptAllTAEmployeeDecisions", strParams);
        }

        public static async Task<bool> SaveMealWaivers(Session session, int storeID, int employeeID, String date, byte? shiftID, bool? meal1Waived, bool? meal2Waived, bool wasPrevented)
        {
            // shiftID and both meal flags are nullable and serialize as null when unset;
            // wasPrevented is always sent.
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, employeeID = employeeID, date = date, shiftID = shiftID, meal1Waived = meal1Waived, meal2Waived = meal2Waived, wasPrevented = wasPrevented });
            return await ServiceManager.PostAsync<bool>(Service.TimeCards, "SaveMealWaivers", strParams);
        }

        public static async Task<int> GetESSTimeCardsNotifications(Session session, int storeID, string date)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, date = date});
            // The result is read as a plain int.
            return await ServiceManager.PostAsync<int>(Service.TimeCards, "GetESSTimeCardsNotifications", strParams);
        }
    }
}
