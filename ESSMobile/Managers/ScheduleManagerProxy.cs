/*
 * Wraps each schedule operation as a call to the Schedule service: every method packs its
 * arguments into an anonymous object, serializes it to JSON with Newtonsoft, and awaits
 * ServiceManager.PostAsync with the expected result type and the method's own name as the
 * operation. The class keeps no state, so calls can be made in any order, and each one carries its
 * own Session.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;
using ESS.services.Classes;

namespace ESSMobile.Managers
{
    public static class ScheduleManagerProxy
    {
        public static async Task<List<ESSEmployeeActivity>> GetWeeklySchedule(Session session, string week, string culture)
        {
            // The JSON keys are the parameter names exactly as written, so renaming a parameter
            // changes the payload; with week "12" and culture "en-US" the body becomes
            // {"session":{...},"week":"12","culture":"en-US"}.
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, week, culture });
            // nameof ties the operation name to the method name, so renaming this method also
            // changes the operation that is requested.
            return await ServiceManager.PostAsync<List<ESSEmployeeActivity>>(Service.Schedule,
                nameof(GetWeeklySchedule), jsonobjectstring);
        }

        public static async Task<List<ESSEmployeeActivity>> GetMonthlySchedule(Session session, string datestring, string culture)
        {
            // The key here is datestring, not date, because it comes straight from the parameter
            // name.
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, datestring, culture });
            return await ServiceManager.PostAsync<List<ESSEmployeeActivity>>(Service.Schedule,
                nameof(GetMonthlySchedule), jsonobjectstring);
        }

        public static async Task<bool> AcknowledgeWeeklySchedule(Session session, int storeID, int employeeID, short year, byte week)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, storeID, employeeID, year, week });
            return await ServiceManager.PostAsync<bool>(Service.Schedule,
                nameof(AcknowledgeWeeklySchedule), jsonobjectstring);
        }

        public static async Task<List<TimeOffRequestItem>> GetTimeOffRequestsForESSSchedule(Session session, int employeeID, string startDate, string endDate)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, employeeID, startDate, endDate });
            return await ServiceManager.PostAsync<List<TimeOffRequestItem>>(Service.Schedule,
                nameof(GetTimeOffRequestsForESSSchedule), jsonobjectstring);
        }

        public static async Task<ESSScheduleNotification> GetESSScheduleNotifications(Session session, int storeID, string date)
        {
            var jsonobjectstring =
                JsonConvert.SerializeObject(new { session, storeID, date });
            return await ServiceManager.PostAsync<ESSScheduleNotification>(Service.Schedule,
                nameof(GetESSScheduleNotifications), jsonobjectstring);
        }
    }
}
