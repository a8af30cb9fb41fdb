// Stand-in for the company's ESS server: the shapes of its replies that the shared foundation
// library does not hold, with the property names the app reads.

namespace EssServer
{
    public class Session
    {
        public string SessionKey { get; set; }
        public string Culture { get; set; }
    }

    public enum LoginResult
    {
        LoginSuccess,
        InvalidUsernameOrPassword,
        ESSNotEnabled,
        UserNotSSO,
    }

    /// <summary>
    /// The answer to every kind of login; only a LoginSuccess carries a Session and the employee.
    /// </summary>
    public class EmployeeInfo
    {
        public LoginResult LoginResult { get; set; }
        public Session Session { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string Name { get; set; }
        public int StoreID { get; set; }
        public string StoreCodeName { get; set; }
        public int CurrencyID { get; set; }
        public int FileID { get; set; }
        public string ESSVisibleTabs { get; set; }
        public bool AcknowledgeTimeCards { get; set; }
        public bool ShiftExchangeEnabled { get; set; }
    }

    /// <summary>
    /// The texts of the login page, filled by name from the language's strings.
    /// </summary>
    public class LoginLanguageStrings
    {
        public string AvailableLanguages { get; set; }
        public string SelectedLanguage { get; set; }
        public string All_InvalidUserNameOrPassword { get; set; }
        public string All_LogIn { get; set; }
        public string All_No { get; set; }
        public string All_OK { get; set; }
        public string All_Password { get; set; }
        public string All_Privacy_Policy { get; set; }
        public string All_UserName { get; set; }
        public string All_Yes { get; set; }
        public string ESS_LoginWithBiometrics { get; set; }
        public string ESS_ManageAccounts { get; set; }
        public string ESS_NotEnabled { get; set; }
        public string EmployeeManagement_EmployeeSelfService { get; set; }
        public string Login_LoginWithAzure { get; set; }
        public string Login_LoginWithOkta { get; set; }
        public string Login_MustEnterUsernamePassword { get; set; }
        public string Login_NeverPromptAgain { get; set; }
        public string Login_SaveUserForTouchID { get; set; }
        public string Login_UpdateTouchIDUser { get; set; }
        public string Login_UseBiometrics { get; set; }
        public string Login_UserNotSSO_AAD { get; set; }
    }

    /// <summary>
    /// AuthenticationType: 0 user name and password only, 1 Azure AD, 2 Okta.
    /// </summary>
    public class LoginSystemOptions
    {
        public int AuthenticationType { get; set; }
        public string AuthenticationURL { get; set; }
        public string AuthenticationTenantID { get; set; }
        public string AuthenticationApplicationID { get; set; }
        public string OktaESSMobileApplicationID { get; set; }
    }

    public class HoursBankField
    {
        public byte Type { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public bool AllowNegativeBalances { get; set; }
    }

    public class Currency
    {
        public int CurrencyID { get; set; }
        public string Symbol { get; set; }
        public int NegativePattern { get; set; }
        public int PositivePattern { get; set; }
    }

    /// <summary>
    /// One day on which time off can't be requested, as "yyyy-MM-dd".
    /// </summary>
    public class BlackoutPeriod
    {
        public string Date { get; set; }
    }

    public class LocationType
    {
        public int LocationTypeID { get; set; }
        public string Description { get; set; }
    }
}
