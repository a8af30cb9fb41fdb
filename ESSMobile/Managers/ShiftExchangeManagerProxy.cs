/*
 * Exposes shift-exchange operations on the ShiftExchange service using the same pattern: each
 * method serializes its arguments into a JSON object keyed by parameter name, then awaits
 * ServiceManager.PostAsync with the method name as the operation. ExchangeShift,
 * ExchangeShiftRequest, GetAvailableShifts and GetMyGivenShifts also hand PostAsync a new
 * EmployeeActivityConverter. PostShift, CancelShiftExchange, AcceptShiftExchange and the
 * notification query do not pass one. No state is kept between calls, so each call stands alone
 * and carries its own Session.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;
using ESS.services.Classes;
using DORLALIA.Services.Foundation.Common;
using ExchangeShiftRequestResult = DORLALIA.Services.Foundation.EmployeeManagement.ExchangeShiftRequestResult;

namespace ESSMobile.Managers
{
    public static class ShiftExchangeManagerProxy
    {
        public static async Task<ExchangeShiftResult> ExchangeShift(Session session, int storeID, string businessDate, string activities,
                                                         int employeeID, string replacementShift)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, storeID, businessDate, activities, employeeID, replacementShift });
            // A new converter is created for every call and passed before the payload, using the
            // PostAsync overload that accepts one.
            return await ServiceManager.PostAsync<ExchangeShiftResult>(Service.ShiftExchange,
                                                                   nameof(ExchangeShift),
                                                                   new EmployeeActivityConverter(),
                                                                   jsonobjectstring);
        }

        public static async Task<ExchangeShiftRequestResult> ExchangeShiftRequest(Session session, string businessDate, string activities,
                                                                                  int employeeID, int storeID)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, businessDate, activities, employeeID, storeID });
            return await ServiceManager.PostAsync<ExchangeShiftRequestResult>(Service.ShiftExchange,
                                                                              nameof(ExchangeShiftRequest),
                                                                              new EmployeeActivityConverter(),
                                                                              jsonobjectstring);
        }

        public static async Task<PostShiftResult> PostShift(Session session, string businessDate, string activities, int employeeID, int storeID)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, businessDate, activities, employeeID, storeID });
            // Unlike ExchangeShift and ExchangeShiftRequest, this call passes no converter,
            // although it sends the same businessDate, activities, employeeID and storeID keys.
            return await ServiceManager.PostAsync<PostShiftResult>(Service.ShiftExchange,
                                                                   nameof(PostShift),
                                                                   jsonobjectstring);
        }

        public static async Task<List<ShiftExchangeItem>> GetAvailableShifts(Session session, int employeeID)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, employeeID });
            return await ServiceManager.PostAsync<List<ShiftExchangeItem>>(Service.ShiftExchange,
                                                                     nameof(GetAvailableShifts),
                                                                     new EmployeeActivityConverter(),
                                                                     jsonobjectstring);
        }

        public static async Task<List<ShiftExchangeItem>> GetMyGivenShifts(Session session, int employeeID)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, employeeID });
            return await ServiceManager.PostAsync<List<ShiftExchangeItem>>(Service.ShiftExchange,
                                                                     nameof(GetMyGivenShifts),
                                                                     new EmployeeActivityConverter(),
                                                                     jsonobjectstring);
        }

        public static async Task<CancelShiftExchangeResult> CancelShiftExchange(Session session, ShiftExchangeType shiftExchangeType,
                                                                                int id, bool byOwner)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, shiftExchangeType, id, byOwner });
            return await ServiceManager.PostAsync<CancelShiftExchangeResult>(Service.ShiftExchange, nameof(CancelShiftExchange), jsonobjectstring);
        }

        public static async Task<AcceptShiftExchangeResult> AcceptShiftExchange(Session session, ShiftExchangeType shiftExchangeType,
                                                                                int id, int employeeID)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, shiftExchangeType, id, employeeID });
            return await ServiceManager.PostAsync<AcceptShiftExchangeResult>(Service.ShiftExchange, nameof(AcceptShiftExchange), jsonobjectstring);
        }

        public static async Task<ESSShiftExchangeNotification> GetESSShiftExchangeNotifications(Session session)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session });
            return await ServiceManager.PostAsync<ESSShiftExchangeNotification>(Service.ShiftExchange, nameof(GetESSShiftExchangeNotifications), jsonobjectstring);
        }
    }
}
