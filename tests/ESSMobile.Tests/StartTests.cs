/*
 * Tests of what happens before login: saved servers, choosing or deleting one, a server that gives
 * no answer, switching language and opening the privacy policy. Each test first logs out.
 */
using System.Linq;
using ESSMobile.Classes;
using ESSMobile.Components.Login.Views;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class StartTests
    {
        readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void AScannedServerIsSavedAndTheNextStartOpensLogin()
        {
            app.LogOut();

            // The fixture's server is among the app's saved initializations.
            Assert.Contains(DataHelper.GetInitializations(), server => server.URL == app.Server.Url);

            var before = Xamarin.Forms.Application.Current;
            // Restarting builds a new Application, which must open straight on the login page
            // because a server is saved.
            app.Phone.Start();

            Assert.NotSame(before, Xamarin.Forms.Application.Current);
            Assert.IsType<LoginPage>(Xamarin.Forms.Application.Current.MainPage);
            Assert.Contains("Log In", app.Phone.Run("screen"));
        }

        [Fact]
        public void ChoosingOneOfSeveralServersOpensItsLoginAndDeletingOneRemovesIt()
        {
            app.LogOut();
            // The same test server under a second host name, so that the app keeps it as a
            // separate entry.
            string other = app.Server.Url.Replace("127.0.0.1", "localhost");
            app.Phone.Run("tap InitializeButton");
            // The scanned text is pipe-separated and ends with the URL.
            app.Phone.Run("scan fenbero|Other ESS|" + other);
            app.Phone.Run("tap Scan QR Code");
            app.Phone.Run("tap InitializeButton");

            string screen = app.Phone.Run("screen");
            Assert.Contains("Test ESS", screen);
            Assert.Contains("Other ESS", screen);

            string login = app.Phone.Run("row 1");
            Assert.Contains("== LoginPage", login);
            // Choosing the second row switches the app to that server's URL.
            Assert.Equal(other, App.Singleton.URL);

            app.Phone.Run("tap InitializeButton");
            // Deletes the second entry (#1) and then confirms.
            app.Phone.Run("tap src=delete.svg#1");
            app.Phone.Run("alert Yes");

            Assert.Equal(app.Server.Url, Assert.Single(DataHelper.GetInitializations()).URL);
            // Leaves the app on the fixture's server for later tests.
            app.Phone.Run("row 0");
        }

        [Fact]
        public void AServerThatDoesNotAnswerShowsTheErrorPageUntilRetryReachesIt()
        {
            app.LogOut();
            string url = App.Singleton.URL;
            // Points the app at an address where the test expects no server, and shows the error
            // page directly.
            App.Singleton.URL = "http://127.0.0.1:9/ESS/";
            Xamarin.Forms.Application.Current.MainPage = new StartupErrorPage("Unable to reach the server.");

            string error = app.Phone.Run("tap RetryButton");
            Assert.Contains("== StartupErrorPage", error);

            App.Singleton.URL = url;
            string login = app.Phone.Run("tap RetryButton");
            Assert.Contains("== LoginPage", login);
        }

        [Fact]
        public void ChoosingAnotherLanguageShowsTheLoginPageInIt()
        {
            app.LogOut();

            string screen = app.Phone.Run("pick Cultures Français");

            Assert.Contains("Connexion", screen);
            // Sets the language back to English, since later tests match English text.
            app.Phone.Run("pick Cultures English");
        }

        [Fact]
        public void ThePrivacyPolicyOpensInTheBrowser()
        {
            app.LogOut();

            Assert.Contains("[browser] https://privacy.vendor.example/privacy-policy/", app.Phone.Run("tap PolicyButton"));
        }
    }
}
