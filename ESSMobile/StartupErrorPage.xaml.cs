/*
 * Shown when startup fails, this page displays an optional error message and offers two ways
 * forward. Retry fetches the version and the login language strings, builds the language list,
 * applies the selected culture, and then replaces the main page with the login page. Scan QR code
 * goes to the initialization page instead.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StartupErrorPage : ContentPage
	{
		public StartupErrorPage ()
		{
			InitializeComponent ();
		}
		public StartupErrorPage(string errorMessage)
		{
			InitializeComponent();
			ErrorMessageLabel.Text = errorMessage;
		}

        async void RetryClicked(object sender, EventArgs e)
        {
            HelperMethods.ShowBusyIndicator();

            try
            {
                App.Singleton.Version = await ESSMobile.Managers.FoundationManager.Instance.GetVersion();
            }
            catch
            {
                HelperMethods.HideBusyIndicator();
                return;
            }

            var loginStrings = await ESSMobile.Managers.FoundationManager.Instance.GetLoginLanguageStrings(CultureInfo.CurrentCulture.Name);
            App.Singleton.LoginLanguageStrings = loginStrings;
            // When no strings come back, the languages and culture are left unchanged, but
            // navigation still happens.
            if (loginStrings != null)
            {
                // The value holds code and name pairs separated by pipes: "en|English|fr|French"
                // gives four parts and two entries. A trailing odd part is ignored, and a repeated
                // code makes Add throw.
                var langs = loginStrings.AvailableLanguages.Split('|');
                var availableLanguages = new System.Collections.Generic.Dictionary<string, string>();
                for (int i = 0; i < langs.Length / 2; i++)
                {
                    availableLanguages.Add(langs[2 * i], langs[2 * i + 1]);
                    if (langs[2 * i] == loginStrings.SelectedLanguage)
                    {
                        var lang = langs[2 * i];
                        App.Singleton.Culture = lang;

                        var cultureInfo = new CultureInfo(lang);
                        App.Singleton.CultureInfo = cultureInfo;
                        
                        // https://stackoverflow.com/questions/40372585/xamarin-forms-accessing-default-culture (An attempt...)
                        CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
                        CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
                    }
                }
                App.Singleton.Languages = availableLanguages;
            }

            // Navigate to login page.
            Application.Current.MainPage = new Components.Login.Views.LoginPage();

            HelperMethods.HideBusyIndicator();
        }

        void ScanQRCodeClicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new Components.Login.Views.InitializationPage();
        }
	}
}
