/*
 * Carries the localised texts the login page shows before anyone signs in, one string property per
 * text, with the languages offered and the one chosen. Every property is a settable string with no
 * default, so any text that is never set stays null.
 */
using System;

namespace Fenbero.services.Classes
{
    /// <summary>
    /// The texts of the login page in the chosen language; AvailableLanguages lists "code|name|code|name".
    /// </summary>
    public class LoginLanguageStrings
    {
        /// <summary>
        /// Codes and names alternate, so "en|English|fr|French" offers two languages; split on "|"
        /// and read the parts in pairs.
        /// </summary>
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
}
