/*
 * Fills static login settings from options. Load must run before these values are read. The domain
 * comes from the authentication URL, the user-info endpoint is built from that domain, and the
 * redirect URIs depend on the runtime platform.
 */
using DORLALIA.Services.Foundation.Base.Options;
using System;
using Xamarin.Forms;

namespace ESSMobile.Components.Login.Classes
{
    public static class OktaConfigurations
    {
        public static string OktaDomain { get; set; }
        public static string OktaAppID { get; set; }
        public static string RedirectURL { get; set; }
        public static string PostLogoutRedirectUri { get; set; }
        public static string UserInfoValidateURL { get; set; }

        public static void Load(LoginSystemOptions loginSystemOptions)
        {
            // Throws if the authentication URL is null or not an absolute URI.
            Uri domainuri = new Uri(loginSystemOptions.AuthenticationURL);

            OktaDomain = domainuri.GetLeftPart(UriPartial.Authority);
            OktaAppID = loginSystemOptions.OktaESSMobileApplicationID;

            UserInfoValidateURL = OktaDomain + "/oauth2/default/v1/userinfo";

            // On any other platform both redirect values keep their previous contents, which is
            // null if they were never set.
            if (Device.RuntimePlatform == "iOS")
            {
                RedirectURL = "com.okta.xamarin.ios.login:/callback";
                PostLogoutRedirectUri = "com.okta.xamarin.ios.logout:/callback";
            }
            else if (Device.RuntimePlatform == "Android")
            {
                RedirectURL = "com.okta.xamarin.android.login:/callback";
                PostLogoutRedirectUri = "com.okta.xamarin.android.logout:/callback";
            }
        }
    }
}
