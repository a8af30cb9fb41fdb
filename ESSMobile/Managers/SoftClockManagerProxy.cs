/*
 * Async wrappers for the soft-clock service operations. Each builds an anonymous object of the
 * session plus its arguments and serializes it to JSON; the property names equal the parameter
 * names. It then passes that JSON, Service.SoftClock and the operation name to
 * ServiceManager.PostAsync and returns the typed result. Dates and coordinates travel as strings
 * and are not checked here. No call depends on another's result within this class.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Fenbero.services.Classes;
using Xamarin.Essentials;
using ESS.services.Classes;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class SoftClockManagerProxy
    {
        public static async Task<List<SoftClockStore>> GetStoresForSoftClock(Session session)
        {
            // Produces a body such as {"session":{...}}, whose single key matches the operation's
            // expected parameter.
            string strParams = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<SoftClockStore>>(Service.SoftClock, "GetStoresForSoftClock", strParams);
        }

        public static async Task<string> GetIPAddress()
        {
            // The only call here with no body and no session, using the two-argument PostAsync
            // overload.
            return await ServiceManager.PostAsync<string>(Service.SoftClock, "GetIPAddress");
        }

        public static async Task<List<ScheduleEvent>> GetSchedule(Session session, Int32 employeeID, String culture, String startDate, String endDate)
        {
            // Start and end dates are passed through as strings in whatever format the caller
            // built, alongside the culture name.
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, culture = culture, startDate = startDate, endDate = endDate });
            return await ServiceManager.PostAsync<List<ScheduleEvent>>(Service.SoftClock, "GetSchedule", strParams);
        }

        public static async Task<List<ClockHistory>> GetPastClockIn(Session session, Int32 employeeID, String fromDate, String culture)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, fromDate = fromDate, culture = culture });
            return await ServiceManager.PostAsync<List<ClockHistory>>(Service.SoftClock, "GetPastClockIn", strParams);
        }

        public static async Task<string> SaveClockIn(Session session, Int32 storeID, string storeCode, Int32 employeeID, string longitude, string latitude, int geoMessage, Boolean noSchedule, string culture)
        {
            // Longitude and latitude are strings, geoMessage an int, and noSchedule a flag. All
            // are forwarded unchanged.
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, storeCode = storeCode, employeeID = employeeID, longitude = longitude, latitude = latitude, geoMessage = geoMessage, noSchedule = noSchedule, culture = culture });
            return await ServiceManager.PostAsync<string>(Service.SoftClock, "SaveClockIn", strParams);
        }

        public static async Task<string> SaveClockInWithWaiver(Session session, Int32 storeID, string storeCode, Int32 employeeID, Int32 shiftID, string longitude, string latitude, int geoMessage, Boolean hasTwoMeals, bool meal1, bool meal2, Boolean noSchedule, string culture)
        {
            // Same fields as SaveClockIn, plus shiftID and the meal waiver flags: hasTwoMeals,
            // meal1 and meal2.
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, storeCode = storeCode, employeeID = employeeID, shiftID = shiftID, longitude = longitude, latitude = latitude, geoMessage = geoMessage, hasTwoMeals = hasTwoMeals, meal1 = meal1, meal2 = meal2, noSchedule = noSchedule, culture = culture });
            return await ServiceManager.PostAsync<string>(Service.SoftClock, "SaveClockInWithWaiver", strParams);
        }

        public static async Task<Int32> GetBreakMinutes(Session session, Int32 storeID, Int32 employeeID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, employeeID = employeeID });
            // The result is read as a plain Int32 rather than an object.
            return await ServiceManager.PostAsync<Int32>(Service.SoftClock, "GetBreakMinutes", strParams);
        }
    }
}
