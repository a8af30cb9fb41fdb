/*
 * Async wrappers for the time-off and availability request service. Each serializes the session
 * and its arguments into an anonymous JSON object whose keys equal the parameter names. It posts
 * that JSON to the named operation on Service.TimeOffRequests through ServiceManager.PostAsync.
 * Most calls return the deserialized list, bool or object; the availability update returns
 * nothing. Dates are passed as preformatted strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ESSMobile.Helpers;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;
using ESS.services.Classes;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class TimeOffRequestManagerProxy
    {
        public static async Task<List<TimeOffRequest>> GetTimeOffRequests(Session session, int employeeID, int storeID, String startDate, String endDate)
        {
            // Queries a date range given by start and end date strings.
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, storeID = storeID, startDate = startDate, endDate = endDate });
            return await ServiceManager.PostAsync<List<TimeOffRequest>>(Service.TimeOffRequests, "GetTimeOffRequests", strParams);
        }

        public static async Task<List<TimeOffRequest>> GetAllTimeOffRequests(Session session, int employeeID, int storeID, String todayDate)
        {
            // Takes a single date string instead of a range, under the key todayDate.
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, storeID = storeID, todayDate = todayDate });
            return await ServiceManager.PostAsync<List<TimeOffRequest>>(Service.TimeOffRequests, "GetAllTimeOffRequests", strParams);
        }

        public static async Task<List<BlackoutPeriod>> GetBlackoutPeriods(Session session, int storeID)
        {
            // Keyed only by session and store, with no employee or date.
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID });
            return await ServiceManager.PostAsync<List<BlackoutPeriod>>(Service.TimeOffRequests, "GetBlackoutPeriods", strParams);
        }

        public static async Task<bool> CheckTimeOffRequest(Session session, int employeeID, int storeID, string dateFrom, string dateTo)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, storeID = storeID, dateFrom = dateFrom, dateTo = dateTo });
            // Sends a date range with the employee and store; the service's answer is read as a
            // bool.
            return await ServiceManager.PostAsync<bool>(Service.TimeOffRequests, "CheckTimeOffRequest", strParams);
        }

        public static async Task<bool> SendTimeOffRequest(Session session, int employeeID, int storeID, string dateFrom, string dateTo, short startTime, short endTime, string notes, List<byte> dayRequestTypes, int unitsType = 0)
        {
            // The key for unitsType is inferred from the variable name and defaults to 0 when
            // omitted. dayRequestTypes, a List<byte>, is written as a JSON array of numbers.
            // startTime and endTime are shorts.
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, storeID = storeID, dateFrom = dateFrom, dateTo = dateTo, startTime = startTime, endTime = endTime, notes = notes, dayRequestTypes = dayRequestTypes, unitsType });
            return await ServiceManager.PostAsync<bool>(Service.TimeOffRequests, "SendTimeOffRequest", strParams);
        }

        public static async Task<bool> DeleteTimeOffRequest(Session session, int employeeID, int storeID, int timeOffRequestID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, storeID = storeID, timeOffRequestID = timeOffRequestID });
            // Takes the same arguments as DeleteApprovedTimeOffRequest but targets a different
            // operation, so the caller must pick the one that matches the request's state.
            return await ServiceManager.PostAsync<bool>(Service.TimeOffRequests, "DeleteTimeOffRequest", strParams);
        }

        public static async Task<bool> DeleteApprovedTimeOffRequest(Session session, int employeeID, int storeID, int timeOffRequestID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, storeID = storeID, timeOffRequestID = timeOffRequestID });
            return await ServiceManager.PostAsync<bool>(Service.TimeOffRequests, "DeleteApprovedTimeOffRequest", strParams);
        }

        public static async Task<DefaultEmployeeAvailability> GetEmployeeAvailabilityForRequests(Session session, int employeeID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID });
            // Only the session and employee ID are sent.
            return await ServiceManager.PostAsync<DefaultEmployeeAvailability>(Service.TimeOffRequests, "GetEmployeeAvailabilityForRequests", strParams);
        }

        public static async Task AddEmployeeAvailabilityRequests(Session session, int employeeID, int storeID, string notes, string effectiveDate, List<EmployeeAvailabilityRequestDay> days)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, storeID = storeID, notes = notes, effectiveDate = effectiveDate, days = days });
            // The days list is serialized whole with the notes and effective date. The non-generic
            // PostAsync is used, so no result is read.
            await ServiceManager.PostAsync(Service.TimeOffRequests, "AddEmployeeAvailabilityRequests", strParams);
        }

        public static async Task<ESSRequestNotification> GetESSRequestsNotifications(Session session, string date)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, date = date });
            // One date string with the session; the result deserializes into a single notification
            // object.
            return await ServiceManager.PostAsync<ESSRequestNotification>(Service.TimeOffRequests, "GetESSRequestsNotifications", strParams);                
        }
    }
}
