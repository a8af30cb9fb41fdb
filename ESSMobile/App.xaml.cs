/*
 * Starts the app on an initialization page, then on start picks the first real page from stored
 * initialization data. OnStart clears the badge, makes German locales use the neutral German
 * culture, deletes stored discussion board images and repairs server URLs. When exactly one valid
 * server exists, or the app runs on a virtual device, it sets the shared singleton's URL, fetches
 * the server version and shows the login page. InitializeAzureAD builds the shared MSAL client,
 * which reads ParentWindow only when sign-in calls for a parent.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.Essentials;

using ESSMobile.Helpers;
using ESSMobile.Components.Foundation.Classes;

using Microsoft.Identity.Client;
using System.Globalization;
using ESSMobile.Managers;
using ESSMobile.Classes;
using ESSMobile.Components.Login.Views;

namespace ESSMobile
{
    public partial class App : Application
    {
        static AppSingleton singleton;
        public static IPublicClientApplication PCA;
        /// <summary>
        /// Lazily creates one shared AppSingleton on first read, so later reads see the same URL
        /// and Version.
        /// </summary>
        public static AppSingleton Singleton
        {
            get
            {
                if (singleton == null)
                {
                    singleton = new AppSingleton();
                }
                return singleton;
            }
        }

        public static Object ParentWindow { get; set; }

        public App()
        {
            InitializeComponent();

            MainPage = new InitializationPage();
        }

        protected override async void OnStart()
        {
            DependencyService.Get<INotificationHelper>().SetBadgeCount(0);

            // For example "de-AT" in either culture sets both cultures to "de", so German
            // formatting and resources apply together.
            if (CultureInfo.CurrentCulture.Name.StartsWith("de-") || CultureInfo.CurrentUICulture.Name.StartsWith("de-"))
            {
                CultureInfo.CurrentCulture = new CultureInfo("de");
                CultureInfo.CurrentUICulture = new CultureInfo("de");
            }
            DependencyService.Get<IFileHelper>()?.DeleteDiscussionBoardImages();
                      
            var servers = DataHelper.GetInitializations();

            // Runs before the count and validity check, so the check sees the repaired URLs.
            await ServiceManager.FixServerURLs(servers);

            // Zero or several servers, or an invalid URL, fall through to the initialization page
            // unless the device is virtual.
            if (servers.Count == 1 && Singleton.IsURLValid(servers[0].URL))
            {
                var url = servers[0].URL;

                Singleton.URL = url;

                // The version request also tests whether the server can be reached; any failure
                // shows the error page and returns before login.
                try
                {
                    Singleton.Version = await FoundationManager.Instance.GetVersion();
                }
                catch
                {
                    MainPage = new StartupErrorPage("Unable to reach the server. Please try again, or if the problem persists, please re-scan the initialization QR code or contact your manager.");
                    return;
                }

                MainPage = new LoginPage();
            }
			else if (DeviceInfo.DeviceType == DeviceType.Virtual)
			{
				// Emulators and simulators use a fixed server, so they get past startup without
				// stored initialization data.
				Singleton.URL = "https://fenbero.online/essfeb23/";

                try
                {
                    Singleton.Version = await FoundationManager.Instance.GetVersion();
                }
                catch (Exception)
                {
                    MainPage = new StartupErrorPage("Unable to reach the server. Please try again, or if the problem persists, please re-scan the initialization QR code or contact your manager.");
                    return;
                }

                MainPage = new LoginPage();
            }
            else
            {
                MainPage = new InitializationPage();
            }
        }
        
        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        public static void InitializeAzureAD(string tenantID, string clientID)
        {
            try
            {
                PCA = PublicClientApplicationBuilder.Create(clientID)
                .WithRedirectUri($"msal{clientID}://auth")
                .WithTenantId(tenantID)
                .WithIosKeychainSecurityGroup("com.wellelia.ESS")
                .WithParentActivityOrWindow(() => App.ParentWindow) 
                .Build();
            }
            catch (Exception)
            {
            }
        }
    }
}
