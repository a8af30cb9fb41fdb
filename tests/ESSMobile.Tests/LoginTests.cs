using System;
using System.Linq;
using ESSMobile.Components.Foundation.Views;
using ESSMobile.Components.Login.Views;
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
    }
}
