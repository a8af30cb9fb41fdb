/*
 * Runs the login screen. On its first appearance it loads localized login strings for the device
 * culture, chooses which single sign-on button to show from the server's login options, fills the
 * language picker and shows the biometrics button when a saved user exists. The manual,
 * saved-biometric, Azure AD and Okta sign-in paths all hand the EmployeeInfo returned by the
 * server to LoginCompleted. App.Singleton.ProcessingLogin is the shared guard: the manual,
 * biometric and Azure paths set it before calling the server so a second tap cannot start a
 * parallel login, and LoginCompleted clears it. LoginLanguageStrings must be loaded before
 * LanguageChanged, ParseCultures or any alert text can use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using ESSMobile.Interfaces;
using ESSMobile.Classes;
using Fenbero.services.Classes;
using System.Globalization;
using ESSMobile.Helpers;
using Newtonsoft.Json;
using Microsoft.Identity.Client;
using Xamarin.Essentials;
using DORLALIA.Services.Foundation.Base.Options;
using ESS.Service.Classes;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Forms;
using ESSMobile.Managers;
using Okta.Xamarin;
using ESSMobile.Components.Login.Classes;
using ESSMobile.Controls;

namespace ESSMobile.Components.Login.Views
{
    public partial class LoginPage : ContentPage
    {
		/// <summary>
		/// Backing field that is replaced as a whole, once on first load and again whenever the
		/// picker switches to a different culture.
		/// </summary>
		LoginLanguageStrings loginLanguageStrings;
		public LoginLanguageStrings LoginLanguageStrings
		{
			get { return loginLanguageStrings; }
			set { loginLanguageStrings = value; }
		}

		/// <summary>
		/// Read by every credential-based login path; ReadFingerprintSucess overwrites both with
		/// the saved biometric user before logging in.
		/// </summary>
		public String Username { get; set; }
		public String Password { get; set; }

		List<StringNumber> languages = new List<StringNumber>();
		/// <summary>
		/// Display names in the same order as App.Singleton.Languages, so one picker index selects
		/// both the entry here and the dictionary entry reached through ElementAt.
		/// </summary>
		List<string> cultures = new List<string>();

        /// <summary>
        /// Lets the setup in OnAppearing run only once, even though the page can appear several
        /// times.
        /// </summary>
        private bool firstLoad = true;

        String initializeText;
        /// <summary>
        /// Filled in the background by LoadPrivacyPolicy; until that finishes it is null and
        /// PrivacyPolicyClicked uses its default address.
        /// </summary>
        String privacyPolicyUrl;

        /// <summary>
        /// Raises OnPropertyChanged so that bound views pick up the new text when LanguageChanged
        /// sets it.
        /// </summary>
        public String InitializeText
        {
            get { return initializeText; }
            set
            {
                initializeText = value;
                OnPropertyChanged(nameof(InitializeText));
            }
        }

        /// <summary>
        /// Set only when the server reports version 5 or higher; otherwise it stays null and
        /// neither single sign-on button is shown.
        /// </summary>
        public LoginSystemOptions LoginSystemOptions { get; set; }

        public LoginPage()
		{
            this.InitializeComponent();
			// A new page starts with the shared guard cleared, so a flag left set by an earlier
			// attempt cannot block every login button on this page.
			App.Singleton.ProcessingLogin = false;

			UsernameEntry.Focus();

            // XAML bindings resolve against the page's own properties, such as InitializeText.
            BindingContext = this;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            if (!firstLoad)
                return;
            firstLoad = false;

            // Not awaited, so the privacy link request runs alongside the language strings
            // request.
            LoadPrivacyPolicy();

            // German cultures are requested by their two-letter language ("de-CH" becomes "de");
            // every other culture is requested by its full name, such as "fr-FR".
            LoginLanguageStrings loginLanguageStrings = await FoundationManager.Instance.GetLoginLanguageStrings(CultureInfo.CurrentCulture.Name.StartsWith("de-") ? CultureInfo.CurrentCulture.TwoLetterISOLanguageName : CultureInfo.CurrentCulture.Name);
            if (loginLanguageStrings == null)
            {
                // Missing strings are treated as an unreachable server; the whole main page is
                // replaced and nothing below runs.
                App.Current.MainPage = new StartupErrorPage("Unable to connect to the server. Please try again or contact your manager.");
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(loginLanguageStrings.All_Privacy_Policy))
                {
                    PolicyButton.Text = "Privacy Policy";
                }
                else
                {
                    PolicyButton.Text = loginLanguageStrings.All_Privacy_Policy;
                }

                if (App.Singleton.Version >= 5)
                {
                    LoginSystemOptions = await FoundationManagerProxy.GetLoginSystemOptions();
                }
                if (LoginSystemOptions != null)
                {
                    // Type 1 shows the Azure button and sets up the Azure AD client with the
                    // tenant and application IDs; the Okta mode shows the Okta button and loads
                    // its configuration. Any other value leaves both buttons hidden.
                    switch (LoginSystemOptions.AuthenticationType)
                    {
                        case 1:
                            AzureButton.IsVisible = true;
                            App.InitializeAzureAD(LoginSystemOptions.AuthenticationTenantID, LoginSystemOptions.AuthenticationApplicationID);
                            break;
                        case (int)LoginMode.OKTA:
                            OktaButton.IsVisible = true;
                            OktaButton.Text = loginLanguageStrings.Login_LoginWithOkta;
                            OktaConfigurations.Load(LoginSystemOptions);
                            break;
                    }
                }

                // English fallbacks for texts the server may omit, so these labels and prompts are
                // never empty.
                if (String.IsNullOrEmpty(loginLanguageStrings.ESS_ManageAccounts))
                    loginLanguageStrings.ESS_ManageAccounts = "Manage Accounts";

                if (String.IsNullOrEmpty(loginLanguageStrings.ESS_LoginWithBiometrics))
                    loginLanguageStrings.ESS_LoginWithBiometrics = "Login with Biometrics?";

                if (String.IsNullOrEmpty(loginLanguageStrings.Login_UseBiometrics))
                    loginLanguageStrings.Login_UseBiometrics = "Use Biometrics";

                // Stored only after the fallbacks are applied, so LanguageChanged sees the
                // filled-in values.
                LoginLanguageStrings = loginLanguageStrings;
            }

            VersionLabel.Text = VersionTracking.CurrentVersion;

            // LanguageChanged needs the strings stored above; ParseCultures then builds the picker
            // and may switch the app culture; CheckFingerprint decides whether the biometrics
            // button appears.
            LanguageChanged();
            ParseCultures();
            CheckFingerprint();
        }

        async void LoginClicked(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(Username) || String.IsNullOrEmpty(Password))
            {
                await App.Singleton.DisplayAlert("", LoginLanguageStrings.Login_MustEnterUsernamePassword, LoginLanguageStrings.All_OK);
                return;
            }

            // When a saved biometric user exists but differs from the typed credentials, or when
            // none exists, the user is prompted unless they have opted out. The prompt's callback
            // carries on with the login, so this method returns right after showing it.
            IFingerprintHelper fingerprintHelper = DependencyService.Get<IFingerprintHelper>();
            LoginInfo savedUser = DataHelper.GetSavedTouchIDUser();
            if (savedUser != null)
            {
                if (Username != savedUser.Username || Password != savedUser.Password)
                {
                    if (HelperMethods.TouchIDEnabled(fingerprintHelper))
                    {
                        // The call with false is used here as a check;
                        // SaveUserForTouchIDPromptCallback calls it with true when the user picks
                        // the never-prompt option.
                        if (!DataHelper.NeverShowTouchIDPromptAgain(false))
                        {
                            HelperMethods.Confirm(LoginLanguageStrings.Login_UpdateTouchIDUser, LoginLanguageStrings.Login_UpdateTouchIDUser, LoginLanguageStrings.All_Yes, LoginLanguageStrings.All_No, UpdateTouchIDUser);
                            return;
                        }
                    }
                }
            }
            else
            {
                if (HelperMethods.TouchIDEnabled(fingerprintHelper))
                {
                    if (!DataHelper.NeverShowTouchIDPromptAgain(false))
                    {
                        HelperMethods.DisplayOptions(LoginLanguageStrings.Login_SaveUserForTouchID, LoginLanguageStrings.All_No, SaveUserForTouchIDPromptCallback,
                                                                     LoginLanguageStrings.All_Yes, LoginLanguageStrings.Login_NeverPromptAgain);
                        return;
                    }
                }
            }

            // Skipped when another login is already in flight; LoginCompleted clears the flag
            // again.
            if (!App.Singleton.ProcessingLogin)
            {
                App.Singleton.ProcessingLogin = true;

                HelperMethods.ShowBusyIndicator();
                EmployeeInfo info = await FoundationManager.Instance.Login(Username, Password, App.Singleton.Culture, "Manual Login");
                // LoginCompleted is async void and is not awaited, so this handler returns while
                // the business data refresh may still be running.
                LoginCompleted(info);
            }
        }

        /// <summary>
        /// Callback from the confirm prompt: true overwrites the saved biometric credentials with
        /// the typed ones, and either answer goes on to log in.
        /// </summary>
        async void UpdateTouchIDUser(bool result)
        {
            if (result)
            {
                DataHelper.SaveTouchIDUser(Username, Password);
            }

            if (!App.Singleton.ProcessingLogin)
            {
                App.Singleton.ProcessingLogin = true;

                HelperMethods.ShowBusyIndicator();
                EmployeeInfo info = await FoundationManager.Instance.Login(Username, Password, App.Singleton.Culture, "Update TouchID Login");
                LoginCompleted(info);
            }
        }

        async void SaveUserForTouchIDPromptCallback(string result)
        {
            // The answer is compared with the localized button texts, so it has to be the exact
            // string that was shown; any other answer, such as No, saves nothing and just logs in.
            if (result == LoginLanguageStrings.All_Yes)
            {
                DataHelper.SaveTouchIDUser(Username, Password);
            }
            else if (result == LoginLanguageStrings.Login_NeverPromptAgain)
            {
                DataHelper.NeverShowTouchIDPromptAgain(true);
            }

            if (!App.Singleton.ProcessingLogin)
            {
                App.Singleton.ProcessingLogin = true;

                HelperMethods.ShowBusyIndicator();
                EmployeeInfo info = await FoundationManager.Instance.Login(Username, Password, App.Singleton.Culture, "TouchID Prompt Callback");
                LoginCompleted(info);
            }
        }

        /// <summary>
        /// Clears ProcessingLogin on every path. A null result hides the busy indicator and returns
        /// quietly, and a failed result shows an alert first. On success the flag is cleared
        /// only after RefreshBusinessData has finished.
        /// </summary>
        async void LoginCompleted(EmployeeInfo info)
        {
            if (info == null)
            {
                HelperMethods.HideBusyIndicator();
                App.Singleton.ProcessingLogin = false;
                return;
            }
            if (info.LoginResult != LoginResult.LoginSuccess)
            {
                switch (info.LoginResult)
                {
                    case LoginResult.InvalidUsernameOrPassword:
                        HelperMethods.DisplayAlert("", LoginLanguageStrings.All_InvalidUserNameOrPassword, null);
                        break;
                    case LoginResult.ESSNotEnabled:
                        HelperMethods.DisplayAlert("", LoginLanguageStrings.ESS_NotEnabled, null);
                        break;
                    case LoginResult.UserNotSSO:
                        HelperMethods.DisplayAlert("", LoginLanguageStrings.Login_UserNotSSO_AAD, null);
                        break;
                    default:
                        // Any other LoginResult value gets this fixed English message.
                        HelperMethods.DisplayAlert("", "Something went wrong.", null);
                        break;
                }
                HelperMethods.HideBusyIndicator();
                App.Singleton.ProcessingLogin = false;
                return;
            }

            // The employee is stored before RefreshBusinessData is awaited.
            App.Singleton.Employee = info;

            await App.Singleton.RefreshBusinessData();
            App.Singleton.ProcessingLogin = false;
        }

        void InitializeClicked(object sender, EventArgs e)
        {
            // Replaces the application's root page, so this login page is dropped.
            Application.Current.MainPage = new InitializationPage();
        }

        void CheckFingerprint()
        {
            // The button is shown only when biometrics are available, a saved user exists and the
            // user has not opted out of the prompt.
            FingerprintDialog.IsVisible = false;

            if (DataHelper.NeverShowTouchIDPromptAgain(false))
                return;

            if (HelperMethods.TouchIDEnabled(DependencyService.Get<IFingerprintHelper>()) && DataHelper.GetSavedTouchIDUser() != null)
            {
                UseBiometricsButton.IsVisible = true;
            }
        }

        /// <summary>
        /// Callback passed to ReadFingerprint; it reads the saved user, which CheckFingerprint
        /// required before it showed the biometrics button.
        /// </summary>
        async void ReadFingerprintSucess()
        {
            LoginInfo info = DataHelper.GetSavedTouchIDUser();
            Username = info.Username;
            Password = info.Password;

            FingerprintDialog.IsVisible = false;
            if (!App.Singleton.ProcessingLogin)
            {
                App.Singleton.ProcessingLogin = true;

                HelperMethods.ShowBusyIndicator();
                EmployeeInfo employeeInfo = await FoundationManager.Instance.Login(Username, Password, App.Singleton.Culture, "Finger Print Success Login");
                LoginCompleted(employeeInfo);
            }
        }

        void CloseFingerprintDialog(object sender, EventArgs e)
        {
            FingerprintDialog.IsVisible = false;
        }

        async void CultureChanged(object sender, EventArgs e)
        {
            // Returns early when nothing is selected, the list is empty, or the selected entry
            // equals the current culture.
            if (Cultures.SelectedIndex == -1 || cultures == null || cultures.Count == 0 || (cultures != null && cultures.Count > 0 && cultures[Cultures.SelectedIndex] == App.Singleton.Culture))
                return;

            HelperMethods.ShowBusyIndicator();

            // The picker index is mapped into the Languages dictionary by position, which relies
            // on cultures being built from the same enumeration.
            String culture = App.Singleton.Languages.ElementAt(Cultures.SelectedIndex).Key;

            // "ar" is widened to "ar-AE", and German variants are narrowed to the language, so
            // "de-AT" becomes "de", matching the request made on first load.
            if (culture == "ar")
            {
                culture = "ar-AE";
            }
            else if (culture.StartsWith("de-"))
            {
                culture = new CultureInfo(culture).TwoLetterISOLanguageName;
            }

            LoginLanguageStrings loginStrings = LoginLanguageStrings;
            // New strings are fetched only when the culture actually changes; otherwise the
            // current set is reused.
            if (App.Singleton.Culture != culture)
            {
                loginStrings = await FoundationManager.Instance.GetLoginLanguageStrings(culture);
            }
            // The culture is applied even when fetching the strings returned null; the labels then
            // keep their previous language.
            App.Singleton.Culture = culture;
            CultureInfo info = new CultureInfo(culture);
            App.Singleton.CultureInfo = info;
            CultureInfo.DefaultThreadCurrentCulture = info;
            CultureInfo.DefaultThreadCurrentUICulture = info;
            // The Default values cover threads created later, and CurrentCulture covers the
            // current thread.
            CultureInfo.CurrentCulture = info;
            if (loginStrings != null)
            {
                LoginLanguageStrings = loginStrings;

                LanguageChanged();
            }
            HelperMethods.HideBusyIndicator();
        }

        void LanguageChanged()
        {
            // Assumes LoginLanguageStrings is set; OnAppearing returns before reaching here when
            // it is null.
            UsernameEntry.Placeholder = LoginLanguageStrings.All_UserName;
            PasswordEntry.Placeholder = LoginLanguageStrings.All_Password;
            LoginButton.Text = LoginLanguageStrings.All_LogIn;
            AppNameLabel.Text = LoginLanguageStrings.EmployeeManagement_EmployeeSelfService;
            InitializeText = LoginLanguageStrings.ESS_ManageAccounts;
            AzureButton.Text = LoginLanguageStrings.Login_LoginWithAzure;
            UseBiometricsButton.Text = LoginLanguageStrings.Login_UseBiometrics;
        }

		void ParseCultures()
		{
            if (LoginLanguageStrings != null)
            {
                // AvailableLanguages alternates key and display name, for example
                // "en|English|de|Deutsch" gives {en: English, de: Deutsch}. A trailing unpaired
                // element is dropped by the Length / 2 bound, and a repeated key makes Add throw.
                var languages = LoginLanguageStrings.AvailableLanguages.Split('|');

                var dict = new Dictionary<string, string>();

                for (var i = 0; i < (languages.Length / 2); i++)
                {
                    dict.Add(languages[(i * 2)], languages[(i * 2) + 1]);

                    // The entry matching the server's selected language becomes the app culture.
                    if (languages[(i * 2)] == LoginLanguageStrings.SelectedLanguage)
                    {
                        var key = languages[(i * 2)];
                        App.Singleton.Culture = key;
                        var info = new CultureInfo(key);
                        App.Singleton.CultureInfo = info;
                        CultureInfo.DefaultThreadCurrentCulture = info;
                        CultureInfo.DefaultThreadCurrentUICulture = info;
                    }
                }
                App.Singleton.Languages = dict;

                cultures = new List<string>();

                foreach (KeyValuePair<String, String> pair in App.Singleton.Languages)
                {
                    cultures.Add(pair.Value);
                }
                Cultures.ItemsSource = cultures;

                // Selects the display name of the selected language, or the first entry when that
                // key is not in the list.
                if (App.Singleton.Languages.ContainsKey(LoginLanguageStrings.SelectedLanguage))
                    Cultures.SelectedIndex = cultures.IndexOf(App.Singleton.Languages[LoginLanguageStrings.SelectedLanguage]);
                else
                    Cultures.SelectedIndex = 0;
            }
        }

        async void LoginWithAzureClicked(object sender, EventArgs e)
        {
            // The tenant is what remains of the authority after the fixed login host prefix is
            // removed, cut at the first slash: a remainder of "tenant/v2.0" yields "tenant".
            string tenantID = LoginSystemOptions.AuthenticationURL.Replace("https://login.microsoftonline.com/", "").Split('/')[0];

            // Without a client application there is nothing to sign in with, so the click does
            // nothing.
            if (App.PCA == null)
            {
                return;
            }

            // Let's see if we have a user in our belly already
            AuthenticationResult authResult = null;
            // The first cached account is tried silently first. Only MsalUiRequiredException falls
            // back to an interactive sign-in in an embedded web view against the tenant's
            // authority; other exceptions from the silent attempt are not caught here.
            IEnumerable<IAccount> accounts = await App.PCA.GetAccountsAsync();
            try
            {
                IAccount firstAccount = accounts.FirstOrDefault();
                authResult = await App.PCA.AcquireTokenSilent(App.Scopes, firstAccount)
                                          .ExecuteAsync();
            }
            catch (MsalUiRequiredException ex)
            {
                // This exception is thrown when an interactive sign-in
                // is required - for example, when the password for 
                // that user has expired.
                try
                {
                    // Silently fails, hence this logic to attempt interactive signin
                    authResult = await App.PCA.AcquireTokenInteractive(App.Scopes)
                                              .WithParentActivityOrWindow(App.ParentWindow)
                                              .WithAuthority(AzureCloudInstance.AzurePublic, tenantID, true)
                                              .WithUseEmbeddedWebView(true)
                                              .ExecuteAsync();
                }
                catch (Exception ex2)
                {
                    await DisplayAlert("Acquire token interactive failed. See exception message for details: ", ex2.Message, "Dismiss");
                }
            }

            // authResult stays null when the interactive sign-in failed, and then no server login
            // is attempted.
            if (authResult != null)
            {
                if (!App.Singleton.ProcessingLogin)
                {
                    App.Singleton.ProcessingLogin = true;

                    HelperMethods.ShowBusyIndicator();
                    // The server receives the Microsoft Graph "me" endpoint together with the
                    // access token, and returns the matching employee.
                    EmployeeInfo info = await FoundationManagerProxy.GetThirdPartyUser("https://graph.microsoft.com/v1.0/me", authResult.AccessToken, App.Singleton.Culture);
                    LoginCompleted(info);
                }
            }
        }

        void LoginWithBiometricsClicked(object sender, EventArgs e)
        {
            IFingerprintHelper fingperintHelper = DependencyService.Get<IFingerprintHelper>();
            // Only on Android is the in-page fingerprint dialog shown while the reader waits.
            if (Device.RuntimePlatform == "Android")
            {
                FingerprintDialog.IsVisible = true;
            }
            fingperintHelper.ReadFingerprint(ReadFingerprintSucess);
        }

        void LoginWithOKtaClicked(object sender, EventArgs e)
        {
            if (LoginSystemOptions.AuthenticationType == (int)LoginMode.OKTA)
            {
                LoginWithOkta();
            }
        }

        private async void LoginWithOkta()
        {
            await OktaContext.Current.SignInAsync(null);

            // An empty token after sign-in leaves the page unchanged without any message.
            var accessToken = OktaContext.Current.GetToken(TokenKind.AccessToken);
            if (!string.IsNullOrWhiteSpace(accessToken))
            {
                HelperMethods.ShowBusyIndicator();

                // On null the busy indicator is hidden here, because LoginCompleted, which would
                // otherwise hide it, is not called.
                var info = await FoundationManagerProxy.GetOktaEmployee(OktaConfigurations.UserInfoValidateURL, accessToken, App.Singleton.Culture);
                
                if(info != null)
                {
                    LoginCompleted(info);
                }
                else
                {
                    HelperMethods.HideBusyIndicator();
                }
            }    
        }

        async void PrivacyPolicyClicked(object sender, EventArgs e)
        {
            // This default is used while privacyPolicyUrl is still unset or empty; a failure to
            // open the browser is logged with a new random identifier.
            String url = "https://privacy.vendor.example/privacy-policy/";
            
            try
            {
                if (!String.IsNullOrEmpty(privacyPolicyUrl))
                {
                    url = privacyPolicyUrl;
                }

                await Xamarin.Essentials.Browser.OpenAsync(url);
            }
            catch (Exception ex)
            {
                AppInsightHelper.LogException(ex, Guid.NewGuid().ToString(), "Failed to navigate to policy page");
            }
        }

        /// <summary>
        /// Any error from the server call is swallowed and the default kept, so privacyPolicyUrl is
        /// set once this method finishes.
        /// </summary>
        async void LoadPrivacyPolicy()
        {
            String url = "https://privacy.vendor.example/privacy-policy/";

            try
            {
                String privacyPolicyLink = await FoundationManagerProxy.GetPrivacyPolicyLink();

                if (!String.IsNullOrEmpty(privacyPolicyLink))
                {
                    url = privacyPolicyLink;
                }
            }
            catch (Exception)
            {
            }

            privacyPolicyUrl = url;
        }
    }
}
