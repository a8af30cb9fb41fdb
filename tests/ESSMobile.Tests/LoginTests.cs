/*
 * Covers login and navigation: the tabbed shell or the older single page depending on the server
 * version, refused credentials, biometric login with its save prompt, Okta sign-in, logout and
 * session expiry, and how tabs behave under More. Tests that change server options or the phone's
 * stored properties reset them in a finally block or at the end, because the App collection shares
 * one fixture.
 */
using System;
using System.Linq;
using ESSMobile.Classes;
using ESSMobile.Components.Foundation.Views;
using ESSMobile.Components.Landing.Views;
using ESSMobile.Components.Login.Views;
using ESSMobile.Components.Rankings.Views;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class LoginTests
    {
        readonly AppFixture app;

        public LoginTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void LogInOpensTheTabbedShellOnTheLandingTab()
        {
            string screen = app.LogIn("amartin", "Welcome1");

            Assert.IsType<MainTabbedPage>(Xamarin.Forms.Application.Current.MainPage);
            Assert.Contains("== NewLandingPage", screen);
            Assert.Contains("Alex Martin", screen);
        }

        [Fact]
        public void AServerBelowVersion3GetsTheSinglePageWithTheTiles()
        {
            float version = app.Server.Data.Version;
            // Version 2 is below 3; logging out and starting the phone again makes the next login
            // use it.
            app.Server.Data.Version = 2;
            try
            {
                app.LogOut();
                app.Phone.Start();
                app.LogIn("amartin", "Welcome1");

                var page = Assert.IsType<MainPage>(Xamarin.Forms.Application.Current.MainPage);
                Assert.IsType<LandingPage>(page.NavigationStack.Single());
            }
            finally
            {
                app.Server.Data.Version = version;
                app.LogOut();
                app.Phone.Start();
            }
        }

        [Fact]
        public void AMissingPasswordOrAWrongOneIsRefusedWithTheAppsMessage()
        {
            app.LogOut();
            app.Phone.Run("type UsernameEntry amartin");
            // An empty password gets the fill-in message, and the wrong password after it gets the
            // invalid-credentials message.
            app.Phone.Run("type PasswordEntry ");
            Assert.Contains("Please enter your user name and password.", app.Phone.Run("tap LoginButton"));
            app.Phone.Run("alert accept");

            app.Phone.Run("type PasswordEntry nope");
            Assert.Contains("Invalid user name or password.", app.Phone.Run("tap LoginButton"));
            app.Phone.Run("alert accept");
            // After both refusals no employee is signed in.
            Assert.Null(App.Singleton.Employee);
        }

        [Fact]
        public void ASavedUserLogsInWithTheFingerprintUntilNeverAskAgain()
        {
            // Turns on the phone's fingerprint support; it is turned off again at the end of the
            // test.
            app.Phone.Run("fingerprint on");
            app.LogOut();
            // Clearing both stored properties makes the save prompt appear as it would at a first
            // login.
            Application().Properties.Remove("TouchIDUser");
            Application().Properties.Remove("NeverShowTouchIDPrompt");
            app.Phone.Run("type UsernameEntry amartin");
            app.Phone.Run("type PasswordEntry Welcome1");
            Assert.Contains("Save this user for biometric login?", app.Phone.Run("tap LoginButton"));
            app.Phone.Run("sheet Yes");
            Assert.Equal("amartin", DataHelper.GetSavedTouchIDUser().Username);

            app.LogOut();
            // With a saved user, the biometric button and a successful touch sign in amartin
            // without any typing.
            app.Phone.Run("tap UseBiometricsButton");
            app.Phone.Run("touch ok");
            Assert.Equal("Alex Martin", App.Singleton.Employee.Name);

            app.LogOut();
            app.Phone.Run("type UsernameEntry slee");
            app.Phone.Run("type PasswordEntry Welcome2");
            app.Phone.Run("tap LoginButton");
            app.Phone.Run("alert No");
            app.LogOut();
            // With the saved user removed, the prompt is offered again and Never ask again is
            // chosen.
            Application().Properties.Remove("TouchIDUser");
            app.Phone.Run("type UsernameEntry slee");
            app.Phone.Run("type PasswordEntry Welcome2");
            app.Phone.Run("tap LoginButton");
            app.Phone.Run("sheet Never ask again");

            Assert.True(DataHelper.NeverShowTouchIDPromptAgain(false));
            app.LogOut();
            // Once never-ask is set, the login page shows no biometric button.
            Assert.DoesNotContain("UseBiometricsButton", app.Phone.Run("screen"));
            app.Phone.Run("fingerprint off");
        }

        [Fact]
        public void OktaSignsTheUserInWithATokenTheServerVerifies()
        {
            // Authentication type 2 puts the Okta button on the login page; the prompt command
            // supplies slee as the user.
            app.Server.Data.LoginSystemOptions.AuthenticationType = 2;
            try
            {
                app.LogOut();
                app.Phone.Start();
                app.Phone.Run("tap OktaButton");
                app.Phone.Run("prompt slee");

                Assert.Equal("Sam Lee", App.Singleton.Employee.Name);
            }
            finally
            {
                // Back to type 0 and a fresh start, so later tests see the normal login page.
                app.Server.Data.LoginSystemOptions.AuthenticationType = 0;
                app.LogOut();
                app.Phone.Start();
            }
        }

        [Fact]
        public void LogOutAndAnExpiredSessionBothReturnToTheLoginPage()
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tap logout.svg");
            app.Phone.Run("alert Yes");
            Assert.IsType<LoginPage>(Xamarin.Forms.Application.Current.MainPage);

            app.LogIn("amartin", "Welcome1");
            // Expires the session on the server only; the next page that calls the server sends
            // the app back to login.
            app.Server.Data.Sessions.Expire(App.Singleton.Employee.Session.SessionKey);
            app.Phone.Run("tab More");
            app.Phone.Run("tap Messages");

            Assert.IsType<LoginPage>(Xamarin.Forms.Application.Current.MainPage);
        }

        [Fact]
        public void TabsTheMorePageAndBackFromAPushedView()
        {
            app.LogIn("amartin", "Welcome1");

            // Opening Clock from More shows it as a page, and tapping the Clock tab again from
            // there returns to the More list.
            Assert.Contains("== MainPage 'Clock'", app.Run("tab More", "tap Clock"));
            Assert.Contains("== MorePage 'More'", app.Run("tab Clock"));

            // Pushes the performance view on top of the rankings landing view, which adds a back
            // button.
            string performance = app.Run("tap Performance", "tap performance.svg");
            Assert.IsType<PerformancePage>(App.Singleton.MainPage.NavigationStack.Last());
            Assert.Contains("#BackButton", performance);
            string menu = app.Run("tap back.svg");
            Assert.IsType<RankingsLandingPage>(App.Singleton.MainPage.NavigationStack.Single());
            Assert.DoesNotContain("#BackButton", menu);

            // Tapping the tab again from a pushed view goes back to the first view, not to the More list.
            Assert.Contains("== MainPage 'Performance'", app.Run("tap performance.svg", "tab Performance"));
            Assert.IsType<RankingsLandingPage>(App.Singleton.MainPage.NavigationStack.Single());
        }

        /// <summary>
        /// Short form for the running Xamarin.Forms application, whose Properties hold the saved
        /// biometric settings.
        /// </summary>
        static Xamarin.Forms.Application Application() => Xamarin.Forms.Application.Current;
    }
}
