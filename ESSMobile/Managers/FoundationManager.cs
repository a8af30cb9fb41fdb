/*
 * Wraps the remote foundation service calls the mobile app needs: system options, language
 * strings, fiscal weeks, activities, currencies, zones, counts, profile pictures, files and login.
 * Most methods read the signed-in employee's session, and some also read the store or employee ID,
 * from App.Singleton.Employee. That object must be populated before those calls, or the property
 * access throws. Login, GetLoginLanguageStrings and GetVersion do not read it, so they can run
 * before anyone is signed in. Each call awaits a proxy, optionally hands the result to a callback,
 * and returns the same result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Base.Currency;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.EmployeeManagement;


using SF = Fenbero.services.Classes;

using ESSMobile.Helpers;


namespace ESSMobile.Managers
{
    public class FoundationManager
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance.
        /// </summary>
        static FoundationManager instance;
        public static FoundationManager Instance
        {
            get
            {
                // Created on first access and reused after that, so every caller shares one
                // manager.
                if (instance == null)
                {
                    instance = new FoundationManager();
                }

                return instance;
            }
        }
        /// <summary>
        /// Callers can either await the returned value or pass a callback, or do both; null is
        /// accepted for the callback.
        /// </summary>
        public async Task<SystemOptions> GetSystemOptions(Action<SystemOptions> callback)
        {
            var systemOptions = await FoundationManagerProxy.GetSystemOptions(App.Singleton.Employee.Session);

            // The callback runs before the task completes, so it sees the data first. If the proxy
            // call throws, the exception propagates and the callback never runs.
            callback?.Invoke(systemOptions);

            return systemOptions;
        }
        public async Task<SF.LanguageStrings> GetLanguageStrings(Action<SF.LanguageStrings> callback)
        {
            var systemOptions = await FoundationManagerProxy.GetLanguageStrings(App.Singleton.Employee.Session);

            callback?.Invoke(systemOptions);

            return systemOptions;
        }
        /// <summary>
        /// Takes an explicit culture instead of the session, so login screens can be localised
        /// before a session exists.
        /// </summary>
        public async Task<SF.LoginLanguageStrings> GetLoginLanguageStrings(string culture)
        {
            var strings = await FoundationManagerProxy.GetLoginLanguageStrings(culture);

            return strings;
        }
        public async Task<List<FiscalWeek>> GetFiscalWeeksWithData(Action<List<FiscalWeek>> callback)
        {
            var fiscalWeeks = await FoundationManagerProxy.GetFiscalWeeksWithData(App.Singleton.Employee.Session);

            callback?.Invoke(fiscalWeeks);

            return fiscalWeeks;
        }
        public async Task<List<FiscalWeek>> GetFiscalWeeksForScheduler(Action<List<FiscalWeek>> callback)
        {
            var fiscalWeeks = await FoundationManagerProxy.GetFiscalWeeksForScheduler(App.Singleton.Employee.Session);

            callback?.Invoke(fiscalWeeks);

            return fiscalWeeks;
        }
        public async Task<List<Activity>> GetAllActivities(Action<List<Activity>> callback)
        {
            var activities = await FoundationManagerProxy.GetAllActivities(App.Singleton.Employee.Session);

            callback?.Invoke(activities);

            return activities;
        }
        public async Task<List<EmployeeStatus>> GetEmployeeStatusTypes(Action<List<EmployeeStatus>> callback)
        {
            var statusTypes = await FoundationManagerProxy.GetEmployeeStatusTypes(App.Singleton.Employee.Session);

            callback?.Invoke(statusTypes);

            return statusTypes;
        }
        public async Task<List<HoursBankField>> GetHoursBankFields(Action<List<HoursBankField>> callback)
        {
            // The session's own Culture is passed as a separate argument alongside the session.
            var statusTypes = await FoundationManagerProxy.GetHoursBankFields(App.Singleton.Employee.Session, App.Singleton.Employee.Session.Culture);

            callback?.Invoke(statusTypes);

            return statusTypes;
        }
        public async Task<List<BorrowedStoreInfo>> GetEmployeeBorrowedStores(Action<List<BorrowedStoreInfo>> callback)
        {
            var employeeBorrowedStores = await FoundationManagerProxy.GetEmployeeBorrowedStores(App.Singleton.Employee.Session);

            callback?.Invoke(employeeBorrowedStores);

            return employeeBorrowedStores;
        }
        /// <summary>
        /// Returns the proxy's integer result unchanged; it gets no callback.
        /// </summary>
        public async Task<int> SaveEmployeeProfile(int fileID, string imageBase64, string fileName)
        {
            return await FoundationManagerProxy.SaveEmployeeProfile(App.Singleton.Employee.Session, fileID, imageBase64, fileName);
        }
        public async Task<EmployeePicture> GetEmployeeProfilePicture()
        {
            return await FoundationManagerProxy.GetEmployeeProfilePicture(App.Singleton.Employee.Session);
        }
        public async Task<List<Currency>> GetCurrencies(Action<List<Currency>> callback)
        {
            var currencies = await FoundationManagerProxy.GetCurrencies(App.Singleton.Employee.Session);

            callback?.Invoke(currencies);

            return currencies;
        }
        public async Task<List<Zone>> GetZonesByStoreID(Action<List<Zone>> callback)
        {
            // Zones are filtered by the employee's StoreID as well as the session.
            var zones = await FoundationManagerProxy.GetZonesByStoreID(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID);

            callback?.Invoke(zones);

            return zones;
        }
        public async Task<List<ESS.services.Classes.BlackoutPeriod>> GetBlackoutPeriods(Action<List<ESS.services.Classes.BlackoutPeriod>> callback)
        {
            // Blackout periods come from the time-off proxy, not the foundation proxy, and are
            // scoped to the employee's store.
            var blackoutPeriods = await TimeOffRequestManagerProxy.GetBlackoutPeriods(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID);

            callback?.Invoke(blackoutPeriods);

            return blackoutPeriods;
        }
        public async Task<int> GetNotificationsCount(Action<int> callback)
        {
            // Both counts here go through the main page proxy and are keyed by EmployeeID.
            var notificationCount = await MainPageManagerProxy.GetNotificationCount(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);

            callback?.Invoke(notificationCount);

            return notificationCount;
        }
        public async Task<int> GetMessagesCount(Action<int> callback)
        {
            var messagesCount = await MainPageManagerProxy.GetMessagesCount(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);

            callback?.Invoke(messagesCount);

            return messagesCount;
        }
        public async Task<ESS.Service.Classes.EmployeeInfo> Login(string username, string password, string culture, string logginginMethod)
        {
            // Tracking is recorded before the proxy call, so an attempt is logged even when the
            // login then fails. The password is not part of the tracked message, and each attempt
            // gets a fresh GUID.
            AppInsightHelper.TrackLogin(Guid.NewGuid().ToString(), "Logging in as " + username + " using " + logginginMethod, username);

            return await FoundationManagerProxy.Login(username, password, culture);
        }
        /// <summary>
        /// Unlike most getters here, this one takes no callback.
        /// </summary>
        public async Task<List<KPI>> GetKPIs()
        {
            var KPIs = await FoundationManagerProxy.GetKPIs(App.Singleton.Employee.Session);

            return KPIs;
        }
        internal async Task<float> GetVersion()
        {
            // Needs neither a session nor an employee, so it can be called at any point.
            return await FoundationManagerProxy.GetVersion();
        }
        public async Task<string> GetFile(int fileID, string fileName)
        {
            // The numeric file ID is turned into a string with ToString before it is passed to the
            // proxy.
            return await FoundationManagerProxy.GetFile(App.Singleton.Employee.Session, fileID.ToString(), fileName);
        }
    }
}
