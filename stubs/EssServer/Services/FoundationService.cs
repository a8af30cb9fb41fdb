// Stand-in for the company's ESS server: its Foundation service (version, login, the session's
// business data).
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace EssServer.Services
{
    public partial class FoundationService : ServiceBase
    {
        public FoundationService(EssData data)
            : base(data)
        {
        }

        #region Before login
        [PreLogin]
        public float GetVersion()
        {
            return Data.Version;
        }

        /// <summary>
        /// The login page's texts in the language nearest the culture, which SelectedLanguage names.
        /// </summary>
        [PreLogin]
        public LoginLanguageStrings GetLoginLanguageStrings(string culture)
        {
            var strings = new LoginLanguageStrings { AvailableLanguages = Data.Languages, SelectedLanguage = Data.ResolveCulture(culture) };

            foreach (KeyValuePair<string, string> text in Data.StringsFor(culture))
                typeof(LoginLanguageStrings).GetProperty(text.Key)?.SetValue(strings, text.Value);

            return strings;
        }

        [PreLogin]
        public LoginSystemOptions GetLoginSystemOptions()
        {
            return Data.LoginSystemOptions;
        }

        /// <summary>
        /// User names match case-insensitively, passwords exactly.
        /// </summary>
        [PreLogin]
        public EmployeeInfo Login(string username, string password, string culture)
        {
            EmployeeRecord employee = Data.FindEmployee(username);
            if (employee == null || employee.Password != password)
                return new EmployeeInfo { LoginResult = LoginResult.InvalidUsernameOrPassword };

            return SignIn(employee, culture);
        }

        /// <summary>
        /// Azure AD sign-in: the token would be checked against url (Microsoft Graph), which can't
        /// be reached here, so no token is accepted.
        /// </summary>
        [PreLogin]
        public EmployeeInfo GetThirdPartyUser(string url, string token, string culture)
        {
            return new EmployeeInfo { LoginResult = LoginResult.InvalidUsernameOrPassword };
        }

        /// <summary>
        /// Okta sign-in: the token is checked here (OktaToken) instead of at url, the Okta
        /// userinfo address.
        /// </summary>
        [PreLogin]
        public EmployeeInfo GetOktaEmployee(int loginModeID, string url, string token, string culture)
        {
            string userName = OktaToken.Verify(token, Data.Okta.Secret, DateTime.UtcNow);
            EmployeeRecord employee = userName == null ? null : Data.FindEmployee(userName);
            if (employee == null)
                return new EmployeeInfo { LoginResult = LoginResult.InvalidUsernameOrPassword };

            return SignIn(employee, culture);
        }

        EmployeeInfo SignIn(EmployeeRecord employee, string culture)
        {
            if (!employee.ESSEnabled)
                return new EmployeeInfo { LoginResult = LoginResult.ESSNotEnabled };

            ActiveSession session = Data.Sessions.Start(employee, culture);

            return new EmployeeInfo
            {
                LoginResult = LoginResult.LoginSuccess,
                Session = new Session { SessionKey = session.SessionKey, Culture = session.Culture },
                EmployeeID = employee.EmployeeID,
                EmployeeNumber = employee.EmployeeNumber,
                Name = employee.Name,
                StoreID = employee.StoreID,
                StoreCodeName = Data.FindStore(employee.StoreID)?.StoreCodeName,
                CurrencyID = employee.CurrencyID,
                FileID = employee.FileID,
                ESSVisibleTabs = employee.ESSVisibleTabs,
                AcknowledgeTimeCards = employee.AcknowledgeTimeCards,
                ShiftExchangeEnabled = employee.ShiftExchangeEnabled,
            };
        }
        #endregion

        #region Business data
        public SystemOptions GetSystemOptions(ActiveSession session)
        {
            return Data.SystemOptions;
        }

        /// <summary>
        /// The texts of the session's language as stored; the app fills the rest from its defaults.
        /// </summary>
        public Dictionary<string, string> GetLanguageStrings(ActiveSession session)
        {
            return Data.StringsFor(session.Culture);
        }

        public List<FiscalWeek> GetFiscalWeeksWithData(ActiveSession session)
        {
            return Data.FiscalCalendar.GetWeeksWithData(DateTime.Today);
        }

        public List<FiscalWeek> GetFiscalWeeksForScheduler(ActiveSession session)
        {
            return Data.FiscalCalendar.GetWeeks();
        }

        public List<Activity> GetAllActivities(ActiveSession session)
        {
            return Data.Activities;
        }

        public List<EmployeeStatus> GetEmployeeStatusTypes(ActiveSession session)
        {
            return Data.EmployeeStatusTypes;
        }

        public List<KPI> GetKPIs(ActiveSession session)
        {
            return Data.KPIs;
        }

        public List<HoursBankField> GetHoursBankFields(ActiveSession session, string culture)
        {
            return Data.HoursBankFields;
        }

        public List<Currency> GetCurrencies(ActiveSession session)
        {
            return Data.Currencies;
        }

        public List<Zone> GetZonesByStoreID(ActiveSession session, int storeID)
        {
            return Data.FindStore(storeID)?.Zones ?? new List<Zone>();
        }

        /// <summary>
        /// The stores the session's employee may also work in.
        /// </summary>
        public List<BorrowedStoreInfo> GetEmployeeBorrowedStores(ActiveSession session)
        {
            return session.Employee.BorrowedStoreIDs.Select(Data.FindStore).Where(s => s != null)
                .Select(s => new BorrowedStoreInfo { StoreID = s.StoreID, StoreCode = Data.StoreCode(s.StoreID), StoreName = s.StoreCodeName.Split(" - ").Last() }).ToList();
        }

        public List<LocationType> GetLocationTypes(ActiveSession session)
        {
            return Data.LocationTypes;
        }
        #endregion
    }
}
