/*
 * Checks the notifications list under More. A created notification shows its posting time, text
 * and name, and deleting or opening one removes it from the server data. Opening one also pushes
 * the page that belongs to its type.
 */
using System;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using ESSMobile.Components.Schedule.Views;
using ESSMobile.Components.ShiftExchange.Views;
using ESSMobile.Components.TimeOffRequests.Views;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class NotificationsTests
    {
        readonly AppFixture app;

        public NotificationsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Logs in as amartin and returns the screen of the Notifications page reached through
        /// More.
        /// </summary>
        string OpenNotifications()
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab More");
            return app.Phone.Run("tap Notifications");
        }

        [Fact]
        public void NotificationsListThenDeleteOne()
        {
            var notification = app.Server.Data.Notify(101, NotificationTypes.ShiftChange, new DateTime(2026, 5, 4), "Jordan Blake");
            string screen = OpenNotifications();

            // The posting time is formatted yyyy/MM/dd hh:mm tt, and the shift date appears as
            // 5/4/2026.
            Assert.Contains("row 0: Label '" + notification.DatePosted.ToString("yyyy/MM/dd hh:mm tt") + "' | Label 'Your shift on 5/4/2026 has changed.' | Label 'Jordan Blake'", screen);

            screen = app.Phone.Run("tap src=delete.svg#0");

            Assert.DoesNotContain("5/4/2026", screen);
            Assert.DoesNotContain(notification, app.Server.Data.Notifications);
        }

        [Theory]
        [InlineData(NotificationTypes.PostedSchedule, typeof(SchedulePage))]
        [InlineData(NotificationTypes.TimeOffRequest, typeof(TimeOffRequestPage))]
        [InlineData(NotificationTypes.ShiftSwapRequestAccepted, typeof(ShiftExchangePage))]
        public void OpeningOneGoesToThePageItsTypeNamesAndRemovesIt(NotificationTypes type, Type page)
        {
            // Created for today in the approved state; the test opens row 0 and expects it to be
            // this notification.
            var notification = app.Server.Data.Notify(101, type, DateTime.Today, "Jordan Blake", (int)TimeOffRequestStates.Approved, 3);
            OpenNotifications();

            app.Phone.Run("row 0");
            app.Phone.Run("tap Open");

            Assert.IsType(page, App.Singleton.MainPage.NavigationStack.Last());
            Assert.DoesNotContain(notification, app.Server.Data.Notifications);
        }
    }
}
