using System;
using System.IO;
using System.Threading.Tasks;
using PhoneHost;
using Xunit;

namespace ESSMobile.Tests
{
    /// <summary>
    /// The app on the phone stand-in, initialized for the server stand-in as a user does (the
    /// server's QR code), on the login page. One app per process: every test that drives it is
    /// in the "App" collection.
    /// </summary>
    public class AppFixture : IAsyncLifetime
    {
        public EssServerFixture Server { get; } = new EssServerFixture();

        public Phone Phone { get; private set; }

        public async Task InitializeAsync()
        {
            // The Okta stand-in signs its tokens with the secret the server checks them with.
            Environment.SetEnvironmentVariable("ESS_OKTA_SECRET", "ess-test-okta-secret");
            await Server.InitializeAsync();

            Phone = new Phone { DataFolder = Path.Combine(Path.GetTempPath(), "ess-phone-" + Guid.NewGuid().ToString("N")) };
            Phone.Start();
            Phone.Run("scan fenbero|Test ESS|" + Server.Url);
            Phone.Run("tap Scan QR Code");
        }

        public async Task DisposeAsync()
        {
            await Server.DisposeAsync();
        }

        /// <summary>
        /// Logs out if someone is logged in, then logs in with the login page as a user does;
        /// returns the screen shown after.
        /// </summary>
        public string LogIn(string user, string password)
        {
            LogOut();
            Phone.Run("type UsernameEntry " + user);
            Phone.Run("type PasswordEntry " + password);
            Phone.Run("tap LoginButton");
            return Phone.Run("screen");
        }

        /// <summary>
        /// Carries out the commands in turn and returns the screen after the last.
        /// </summary>
        public string Run(params string[] commands)
        {
            foreach (string command in commands)
                Phone.Run(command);
            return Phone.Screen();
        }

        /// <summary>
        /// Answers any dialog left open and logs out to a fresh login page.
        /// </summary>
        public void LogOut()
        {
            for (int i = 0; i < 3 && System.Text.RegularExpressions.Regex.IsMatch(Phone.Run("screen"), @"^\[(alert|sheet|prompt)\]", System.Text.RegularExpressions.RegexOptions.Multiline); i++)
            {
                Phone.Run("back");
            }
            HelperMethods.LogOut();
            Phone.Run("wait 50");
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
