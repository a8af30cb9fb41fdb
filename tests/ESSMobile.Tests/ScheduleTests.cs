/*
 * Tests of the Schedule tab that drive the app with text commands and check the screen text each
 * run returns. They cover the month, week and day views, moving to another week, opening a
 * posted-week notice, acknowledging a week and copying shifts into the device calendar. Some tests
 * also read or reset the fixture server's data directly.
 */
using System;
using System.Linq;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class ScheduleTests
    {
        readonly AppFixture app;

        public ScheduleTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Monday of the fiscal week holding today (the fiscal weeks start on a Monday).
        /// </summary>
        internal static DateTime ThisMonday => DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

        [Fact]
        public void WeekViewShowsShiftsAndMovesToAnotherWeek()
        {
            app.LogIn("amartin", "Welcome1");

            Assert.Contains("Label '" + DateTime.Today.ToString("MMMM") + "'", app.Run("tab Schedule"));
            string week = app.Run("tap Week");
            Assert.Contains("Label 'Mon'", week);
            Assert.Contains("'• 9:00 AM-5:00 PM (003)'", week);
            Assert.Contains("'• 7.5 Hours'", week);

            // ThisMonday steps back (DayOfWeek + 6) % 7 days, so Sunday (0) goes back 6 and
            // Wednesday (3) goes back 2. Adding 7 gives next week's Monday. The date picked is
            // that week's Wednesday, and the week view must then show the week from its Monday.
            DateTime nextMonday = ThisMonday.AddDays(7);
            Assert.Contains("Label '" + nextMonday.ToString("dd") + "'", app.Run("tap CalendarIcon", "date " + nextMonday.AddDays(2).ToString("yyyy-MM-dd")));
            Assert.Contains("Button [<]", app.Run("tap Month"));
        }

        [Fact]
        public void TappingADayShowsItsShiftsWithActivities()
        {
            app.LogIn("amartin", "Welcome1");
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Takes employee 101's first shift between the 1st and the last day of this month (for
            // February, 1 March minus a day). First throws if there is none, so the test needs a
            // shift seeded in the current month.
            DateTime day = app.Server.Data.ShiftsOf(101, first, first.AddMonths(1).AddDays(-1)).First().LocalDate;

            string dayPage = app.Run("tab Schedule", "tap >", "tap <", "tap " + day.Day);
            Assert.Contains("== ScheduleDayPage", dayPage);
            Assert.Contains("'Regular - ", dayPage);

            // A second login starts the other route to a day: the week view, then its Mon label.
            app.LogIn("amartin", "Welcome1");
            string dayView = app.Run("tab Schedule", "tap Week", "tap Mon");
            Assert.Contains("#CurrentDateSchedule '" + ThisMonday.ToString("dddd, dd MMMM yyyy") + "'", dayView);
            Assert.Contains("Label 'Regular' | Label 'Break'", dayView);
        }

        [Fact]
        public void ScheduleNoticeOpensThatWeek()
        {
            app.Server.Data.ScheduleAcknowledgements.Clear();
            app.LogIn("amartin", "Welcome1");
            var posted = app.Server.Data.PostedWeeks[0];
            // Finds where the posted week starts in the fiscal calendar, because the month and
            // week views must open on that date.
            DateTime start = app.Server.Data.FiscalCalendar.GetWeeks().First(w => w.Year == posted.Year && w.Week == posted.Week).WeekStartingDate;

            app.Run("tap • The schedule for week " + posted.Week + " has been posted. Store 003 - Main Street");
            Assert.Contains("Label '" + start.ToString("MMMM") + "'", app.Phone.Screen());
            // Carriage returns are dropped so that the "\n" in the expected text matches whichever
            // line ending the screen uses.
            Assert.Contains("Label 'Mon'\n", app.Run("tap Week").Replace("\r", ""));
            Assert.Contains("Label '" + start.ToString("dd") + "'", app.Phone.Screen());
        }

        [Fact]
        public void AcknowledgingAPostedWeekRecordsItAndHidesTheButton()
        {
            app.Server.Data.ScheduleAcknowledgements.Clear();
            app.LogIn("amartin", "Welcome1");
            var posted = app.Server.Data.PostedWeeks[0];

            app.Run("tap • The schedule for week " + posted.Week + " has been posted. Store 003 - Main Street", "tap Week");
            Assert.Contains("[alert] '': 'Schedule acknowledged'", app.Run("tap AcknowledgeButton"));
            Assert.DoesNotContain("#AcknowledgeButton", app.Run("alert accept"));
            Assert.Contains(app.Server.Data.ScheduleAcknowledgements, a => a.EmployeeID == 101 && a.Year == posted.Year && a.Week == posted.Week);
            Assert.DoesNotContain("has been posted", app.Run("tab 0"));
        }

        [Fact]
        public void UpdateCalendarPutsTheWeeksShiftsInTheDeviceCalendarOnce()
        {
            app.LogIn("amartin", "Welcome1");

            Assert.Contains("'Shifts updated in calendar'", app.Run("tab Schedule", "tap Week", "tap Update calendar"));
            app.Run("alert accept", "tap Update calendar", "alert accept");
            string calendar = app.Phone.Run("calendar");
            string monday = ThisMonday.ToString("yyyy-MM-dd") + " 09:00-17:00 Work - 003 (reminder 1:00 before)";
            // Update was run twice, yet the Monday shift, with its one-hour reminder, must appear
            // on exactly one calendar line, so updating adds no duplicates.
            Assert.Single(calendar.Split('\n'), line => line.Contains(monday));
        }
    }
}
