using System;

namespace DORLALIA.Services.Foundation.Base.Options
{
    /// <summary>
    /// The options read before login: how users authenticate (1 Azure AD, 2 Okta).
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class LoginSystemOptions
    {
        public int AuthenticationType { get; set; }
        public string AuthenticationURL { get; set; }
        public string AuthenticationTenantID { get; set; }
        public string AuthenticationApplicationID { get; set; }
        public string OktaESSMobileApplicationID { get; set; }
    }
}
