/*
 * Tests of shift exchange: posting a shift, asking to swap one, cancelling a posted one, accepting
 * another employee's shift and counting available shifts on the landing card. The constructor
 * empties the server's exchange list before each test. Give adds records straight into that list,
 * so a test can start from an exchange the app did not make.
 */
using System;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using EssServer;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class ShiftExchangeTests
    {
        readonly AppFixture app;

        public ShiftExchangeTests(AppFixture app)
        {
            this.app = app;
            // xUnit runs the constructor before each test, so every test starts with no exchanges
            // and Give's Count + 1 numbers them from 1.
            app.Server.Data.ShiftExchanges.Clear();
        }

        /// <summary>
        /// The day of the week (0 Monday) weeks after this fiscal week.
        /// </summary>
        static DateTime Day(int weeks, int day) => ScheduleTests.ThisMonday.AddDays(7 * weeks + day);

        /// <summary>
        /// Opens the day of the week view, on the week holding the date.
        /// </summary>
        string OpenDay(DateTime date)
        {
            return app.Run("tab Schedule", "tap Week", "tap CalendarIcon", "date " + date.ToString("yyyy-MM-dd"), "tap " + date.ToString("ddd"));
        }

        /// <summary>
        /// Builds a Given exchange in the server data for the employee's shift on that date. First
        /// throws if that employee has no shift on that day.
        /// </summary>
        ShiftExchangeRecord Give(int employeeID, DateTime date)
        {
            var item = new ShiftExchangeRecord
            {
                ID = app.Server.Data.ShiftExchanges.Count + 1,
                OwnerID = employeeID,
                Given = app.Server.Data.Shifts.First(s => s.EmployeeID == employeeID && s.LocalDate == date),
            };
            app.Server.Data.ShiftExchanges.Add(item);
            return item;
        }

        [Fact]
        public void PostingAFutureShiftGivesItAwayAndAnUnpaidOneIsRefused()
        {
            app.LogIn("amartin", "Welcome1");
            // Day(2, 5) is ThisMonday plus 19 days, the Saturday two weeks ahead.
            DateTime saturday = Day(2, 5);

            OpenDay(saturday);
            Assert.Contains("'Posted", app.Run("tap PostShiftButton", "alert accept"));
            Assert.Contains(app.Server.Data.ShiftExchanges, x => x.OwnerID == 101 && x.Given.LocalDate == saturday && x.ShiftExchangeType == ShiftExchangeType.Given);

            app.LogIn("slee", "Welcome2");
            // A second user's Tuesday shift two weeks ahead, which the app must refuse to post or
            // exchange.
            OpenDay(Day(2, 1));
            Assert.Contains("'This shift cannot be posted or exchanged'", app.Run("tap PostShiftButton"));
        }

        [Fact]
        public void AskingToSwapOffersOthersShiftsAndRequestsOne()
        {
            app.LogIn("amartin", "Welcome1");
            DateTime saturday = Day(3, 5), wednesday = Day(3, 2), sunday = Day(3, 6);

            OpenDay(saturday);
            string offered = app.Run("tap ExchangeShiftButton", "alert accept");
            // The swap offer lists shifts on the Wednesday and the Sunday of that week, in short
            // date format.
            Assert.Contains("Label '" + wednesday.ToString("d") + "'", offered);
            Assert.Contains("Label '" + sunday.ToString("d") + "'", offered);

            Assert.Contains("'Shift exchange requested", app.Run("tap Accept", "alert accept"));
            var item = Assert.Single(app.Server.Data.ShiftExchanges);
            // The tuple compares the type, the taken shift's owner (102) and its date in one
            // assertion.
            Assert.Equal((ShiftExchangeType.Exchange, 102, wednesday), (item.ShiftExchangeType, item.Taken.EmployeeID, item.Taken.LocalDate));
        }

        [Fact]
        public void CancellingAGivenShiftTakesItOffMyList()
        {
            var item = Give(101, Day(4, 5));
            app.LogIn("amartin", "Welcome1");

            Assert.Contains("Label '" + Day(4, 5).ToString("d") + "'", app.Run("tab More", "tap Shift Exchange"));
            Assert.Contains("'Cancelled'", app.Run("tap DeleteIcon", "alert accept"));
            Assert.True(item.Cancelled);
            // Once the alert is closed, the list holds no rows, because the only exchange was
            // cancelled.
            Assert.DoesNotContain("row 0", app.Run("alert accept"));
        }

        [Fact]
        public void AnotherEmployeeAcceptsAnAvailableShiftOnceAndItMoves()
        {
            DateTime wednesday = Day(5, 2);
            var item = Give(102, wednesday);
            app.LogIn("amartin", "Welcome1");

            Assert.Contains("row 0", app.Run("tab More", "tap Shift Exchange", "tap Show available shifts"));
            Assert.Contains("'Accepted'", app.Run("tap Accept", "alert accept"));
            // The accepted shift now belongs to employee 101, and employee 102 gets the
            // notification linked to the exchange.
            Assert.Equal(101, item.Given.EmployeeID);
            Assert.Contains(app.Server.Data.Notifications, n => n.NotificationID == item.NotificationID && n.EmployeeID == 102);

            var second = Give(102, Day(5, 6));
            // Switches to my shifts and back to available shifts, so the list is shown again with
            // the second exchange in it.
            app.Run("alert accept", "tap Show my shifts", "tap Show available shifts");
            // The exchange is marked taken on the server after the list was shown, so the app
            // still offers it and accepting it meets the server's refusal.
            second.State = ShiftExchangeState.ApprovedByRecipientOrTaken;
            Assert.Contains("'Already taken by someone else'", app.Run("tap Accept", "alert accept"));
        }

        [Fact]
        public void LandingCardCountsTheAvailableShifts()
        {
            Give(102, Day(6, 2));
            Give(102, Day(6, 6));

            Assert.Contains("'You have 2 available shift exchanges.'", app.LogIn("amartin", "Welcome1"));
        }
    }
}
