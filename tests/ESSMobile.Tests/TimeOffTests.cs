/*
 * Tests of time off and availability requests for employee 101. The constructor removes that
 * employee's requests before each test. Keep adds requests straight into the server data, and Send
 * drives the create page, so each test can check what the app shows or saves. MinDate and FreeDay
 * choose a date the create page accepts and whose day numbers appear once in a month calendar. The
 * blackout test changes store and system options and restores them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using EssServer;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class TimeOffTests
    {
        const int EmployeeID = 101;

        readonly AppFixture app;

        public TimeOffTests(AppFixture app)
        {
            this.app = app;
            // Clearing first lets Keep reuse IDs 1 to 3 and lets Kept count only what the current
            // test made.
            app.Server.Data.TimeOffRequests.RemoveAll(r => r.EmployeeID == EmployeeID);
        }

        List<TimeOffRequestRecord> Kept => app.Server.Data.TimeOffRequests.Where(r => r.EmployeeID == EmployeeID).ToList();

        /// <summary>
        /// The first day the create page lets one send: the start of the first fiscal week that
        /// starts more than the lock days after today.
        /// </summary>
        DateTime MinDate()
        {
            // Example: with 14 lock days on a Wednesday, date is the Wednesday two weeks on. If
            // its fiscal week runs Monday to Sunday, the result is the Monday after. First throws
            // if no fiscal week holds date.
            DateTime date = DateTime.Today.AddDays(app.Server.Data.SystemOptions.TimeOffRequestLockDays);
            var week = app.Server.Data.FiscalCalendar.GetWeeks().First(w => w.WeekStartingDate <= date && w.WeekEndingDate >= date);
            return week.WeekEndingDate.AddDays(1);
        }

        /// <summary>
        /// A day from MinDate on, from the 7th to lastDay (the 20th), so that it and the two days
        /// after it (the day after the 21st) are the only cells of their numbers in their month's
        /// calendar.
        /// </summary>
        internal DateTime FreeDay(int lastDay = 20)
        {
            DateTime date = MinDate();
            // Skips days 1 to 6 and days after lastDay. A MinDate on the 24th moves to the 7th of
            // the next month, while one on the 10th stays.
            while (date.Day < 7 || date.Day > lastDay)
                date = date.AddDays(1);
            return date;
        }

        void Keep(int id, DateTime from, int days, TimeOffRequestStates state)
        {
            // Request type 2 is what the Sick choice saves, and the details page shows it as Sick.
            app.Server.Data.TimeOffRequests.Add(new TimeOffRequestRecord
            {
                TimeOffRequestID = id, EmployeeID = EmployeeID, StoreID = 3, Date = from, RequestDate = DateTime.Today,
                StartTime = 0, EndTime = 1440, Notes = "Family trip", State = state,
                Days = Enumerable.Range(0, days).Select(i => new TimeOffRequestDay { Date = from.AddDays(i), RequestType = 2, State = state }).ToList(),
            });
        }

        /// <summary>
        /// Sends Sick from one day to another: a first tap closes the range the page starts with,
        /// a second starts a new one.
        /// </summary>
        internal string SendSick(DateTime from, DateTime to)
        {
            return Send(() =>
            {
                // Advances the calendar by the month difference. With today in November and from
                // in January of the next year, that gives 12 + 1 - 11 = 2 taps.
                for (int month = 0; month < (from.Year - DateTime.Today.Year) * 12 + from.Month - DateTime.Today.Month; month++)
                    app.Phone.Run("tap next.svg");
                app.Phone.Run("tap " + from.Day);
                app.Phone.Run("tap " + from.Day);
                // to must fall in the same month as from. FreeDay's default bound of the 20th
                // leaves room for the two days after it.
                app.Phone.Run("tap " + to.Day);
                app.Phone.Run("pick RequestTypePicker Sick");
            });
        }

        /// <summary>
        /// Logs in, opens the create page, makes the choices and sends; returns the screen with the
        /// app's message, which is then answered and the page closed.
        /// </summary>
        string Send(Action choose)
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab 0");
            app.Phone.Run("tab Requests");
            app.Phone.Run("tap Create");
            choose();
            string screen = app.Phone.Run("tap SendButton");
            // Answers the result alert and leaves the create page, so callers get the message but
            // end on the requests list.
            app.Phone.Run("alert accept");
            app.Phone.Run("back");
            return screen;
        }

        [Fact]
        public void RequestedDaysArePendingInMyRequestsAndOnTheMonth()
        {
            DateTime from = FreeDay();

            Assert.Contains("'Time off request sent'", SendSick(from, from.AddDays(1)));
            Assert.Contains(string.Format("'{0:d} - {1:d} New'", from, from.AddDays(1)), app.Phone.Run("screen"));

            TimeOffRequestRecord request = Assert.Single(Kept);
            Assert.Equal(TimeOffRequestStates.Requested, request.State);
            Assert.Equal(new byte[] { 2, 2 }, request.Days.Select(d => d.RequestType));

            app.Phone.Run("tap Month");
            string month = app.Phone.Run("pick DateSelector " + from.ToString("yyyy-MM-dd"));
            // Each day cell is its number, two empty labels and the request type, so the two days
            // must show SICK one after the other.
            Assert.Contains($"Label '{from.Day}'\nLabel ''\nLabel ''\nLabel 'SICK'\nLabel '{from.Day + 1}'\nLabel ''\nLabel ''\nLabel 'SICK'", month);
        }

        [Fact]
        public void BlackoutLockDaysAndOverlapAreRefusedWithTheirMessageAndNothingSaved()
        {
            var store = app.Server.Data.FindStore(3);
            var options = app.Server.Data.SystemOptions;
            short lockDays = options.TimeOffRequestLockDays;
            DateTime from = FreeDay();
            try
            {
                // Blacks out the middle day of the three-day range.
                store.BlackoutPeriods.Add(new BlackoutPeriod { Date = from.AddDays(1).ToString("yyyy-MM-dd") });
                Assert.Contains("'Request contains blackout dates'", SendSick(from, from.AddDays(2)));
                // Removed at once so that the later checks are not refused because of the
                // blackout.
                store.BlackoutPeriods.RemoveAt(store.BlackoutPeriods.Count - 1);

                // Lock days that reach just the start of a week: that week's cutoff is today.
                options.TimeOffRequestLockDays = (short)(app.Server.Data.FiscalCalendar.GetWeeks().First(w => w.WeekStartingDate > DateTime.Today).WeekStartingDate - DateTime.Today).Days;
                Assert.Contains("'You cannot request time off for that week'", Send(() => { }));
                options.TimeOffRequestLockDays = lockDays;

                Keep(1, from.AddDays(1), 1, TimeOffRequestStates.Approved);
                Assert.Contains("'You have existing time off requests'", SendSick(from, from.AddDays(1)));
                // Only the kept approved request remains, so the overlapping request was not
                // saved.
                Assert.Single(Kept);
            }
            finally
            {
                // Repeated here in case an assertion failed before the blackout was removed.
                store.BlackoutPeriods.RemoveAll(b => b.Date == from.AddDays(1).ToString("yyyy-MM-dd"));
                options.TimeOffRequestLockDays = lockDays;
            }
        }

        [Fact]
        public void DetailsShowARequestAndDeleteRemovesPendingAndApprovedOnes()
        {
            DateTime from = FreeDay();
            Keep(1, from, 2, TimeOffRequestStates.Requested);
            // The approved request starts a week later, so the list shows two separate rows.
            Keep(2, from.AddDays(7), 1, TimeOffRequestStates.Approved);
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab Requests");

            string details = app.Phone.Run(string.Format("tap {0:d} - {1:d} New", from, from.AddDays(1)));
            Assert.Contains("'State: New'", details);
            Assert.Contains("'Notes: Family trip'", details);
            Assert.Contains(string.Format("'• Date: {0:d} - {1:d}'\nLabel '• Requests: Sick'", from, from.AddDays(1)), details);
            app.Phone.Run("tap BackButton");

            // The first Delete belongs to request 1, the pending one.
            Assert.Contains("'Delete time off request 1?'", app.Phone.Run("tap Delete"));
            app.Phone.Run("alert accept");
            Assert.Equal(2, Assert.Single(Kept).TimeOffRequestID);
            app.Phone.Run("tap Delete");
            Assert.DoesNotContain("[Delete]", app.Phone.Run("alert accept"));
            Assert.Empty(Kept);
        }

        [Fact]
        public void AvailabilityChangeForTwoWeekdaysIsPendingApprovalNextTime()
        {
            app.Server.Data.AvailabilityOf(EmployeeID).Requested.Clear();
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab Requests");

            Assert.Contains("'Default availability'", app.Phone.Run("tap Availability"));
            // Row 0 is Monday and column 2 is its end time. Row 1 is Tuesday and column 1 is its
            // start time, as the rows checked below show.
            app.Phone.Run("pick DaysGrid:0:2 18:00");
            app.Phone.Run("pick DaysGrid:1:1 10:00");
            Assert.Contains("[alert] 'Availability': 'Sent'", app.Phone.Run("tap SendButton"));
            app.Phone.Run("alert accept");
            app.Phone.Run("back");

            string screen = app.Phone.Run("tap Availability");
            Assert.Contains("'Pending approval'", screen);
            Assert.Contains("row 0: Label 'Monday' | TimePicker 09:00 | TimePicker 18:00", screen);
            Assert.Contains("row 1: Label 'Tuesday' | TimePicker 10:00 | TimePicker 17:00", screen);
            app.Phone.Run("back");
        }

        [Fact]
        public void LandingCardCountsPendingRequests()
        {
            DateTime from = FreeDay();
            Keep(1, from, 1, TimeOffRequestStates.Requested);
            Keep(2, from.AddDays(1), 1, TimeOffRequestStates.Requested);
            // Only the two Requested records count; the Approved one does not.
            Keep(3, from.AddDays(2), 1, TimeOffRequestStates.Approved);

            app.LogIn("amartin", "Welcome1");

            app.Phone.Run("tab 0");
            Assert.Contains("Label #PendingRequestsLabel 'You have 2 pending requests.'", app.Phone.Run("screen"));
        }
    }
}
