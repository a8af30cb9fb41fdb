/*
 * Drives the Time Cards screens for amartin's previous week and checks how the server's
 * TimeCardRecords change. The constructor resets acknowledgement, comment and meal waiver on every
 * card and clears employee 101's punches, so each test starts with all cards open. lastWeekStart
 * is the start of the fiscal week containing today, minus seven days. LastWeeksCards re-reads the
 * server's list on every access, ordered by date, so an index picks the same day in each test.
 * Tests that remove a shift put it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESS.services.Classes;
using ESSMobile.Components.Schedule;
using ESSMobile.Components.Schedule.Views;
using EssServer;
using Xamarin.Forms;
using Xunit;

namespace ESSMobile.Tests
{
    /// <summary>
    /// amartin's time cards of the week before this one: his usual week has five shifts, one of
    /// them (Thursday's, six hours with no break) with a meal penalty.
    /// </summary>
    [Collection("App")]
    public class TimeCardsTests
    {
        readonly AppFixture app;
        readonly DateTime lastWeekStart;

        public TimeCardsTests(AppFixture app)
        {
            this.app = app;
            foreach (var card in app.Server.Data.TimeCards)
            {
                card.IsAcknowledged = null;
                card.Comment = null;
                card.Meal1Waived = null;
            }
            app.Server.Data.Punches.RemoveAll(p => p.EmployeeID == 101);
            // First throws if no fiscal week contains today.
            lastWeekStart = app.Server.Data.FiscalCalendar.GetWeeks().First(w => w.WeekStartingDate <= DateTime.Today && DateTime.Today <= w.WeekEndingDate).WeekStartingDate.AddDays(-7);
        }

        string OpenLastWeek()
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab Time Cards");
            app.Phone.Run("tap CalendarWhite.svg");
            return app.Phone.Run("pick date " + lastWeekStart.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// The range is half-open: seven days starting at lastWeekStart.
        /// </summary>
        List<TimeCardRecord> LastWeeksCards => app.Server.Data.TimeCards.Where(t => t.EmployeeID == 101 && t.LocalDate >= lastWeekStart && t.LocalDate < lastWeekStart.AddDays(7)).OrderBy(t => t.LocalDate).ToList();

        [Fact]
        public void TheWeeksCardsShowHoursPaidAndTheSummary_AndThePreviousWeeks()
        {
            string screen = OpenLastWeek();

            Assert.Contains("row 4: Label #DateNumber '" + lastWeekStart.AddDays(5).Day + "'", screen);
            // The times are built with ToShortTimeString, so they match the culture's time format.
            Assert.Contains("Shift - " + DateTime.Today.AddHours(9).ToShortTimeString() + "-" + DateTime.Today.AddHours(17).ToShortTimeString(), screen);
            Assert.Contains("Hours paid: 7:30", screen);
            Assert.Contains("Total: 33:30", screen);
        }

        [Fact]
        public void YesAcceptsACard_NoWithANoteDeniesItWithTheNoteInItsHistory()
        {
            OpenLastWeek();

            // As the assertion below shows, Yes acts on the first card and the following No acts
            // on the second.
            app.Phone.Run("tap YesButton");
            app.Phone.Run("tap NoButton");
            app.Phone.Run("type AcknowledgeNotesEditor Left at 4:30.");
            string screen = app.Phone.Run("tap Save");

            Assert.Contains("'003 - Main Street' | Label #AcknowledgeLabel 'Accepted'\n", screen);
            Assert.Contains("'003 - Main Street' | Label #AcknowledgeLabel 'Denied'\n", screen);
            Assert.Equal(new bool?[] { true, false, null, null, null }, LastWeeksCards.Select(t => t.IsAcknowledged));

            // Opening the second card shows the note that was saved with the denial.
            screen = app.Phone.Run("row TimeCardsList 1");

            Assert.Contains("Label 'Left at 4:30.'", screen);
            // The stored comment is markup that begins with the employee's name.
            Assert.Contains("<b>Alex Martin{", LastWeeksCards[1].Comment);
        }

        [Fact]
        public void NoThenYesOnTheDayPageAcceptsTheCard()
        {
            OpenLastWeek();

            app.Phone.Run("tap NoButton");
            app.Phone.Run("tap AcknowledgeYesButton");

            // On the day page, Yes after No accepts the first card, and the others stay open.
            Assert.Equal(new bool?[] { true, null, null, null, null }, LastWeeksCards.Select(t => t.IsAcknowledged));
        }

        [Fact]
        public void AcceptAllAcceptsEveryOpenCard()
        {
            OpenLastWeek();
            app.Phone.Run("tap NoButton");
            app.Phone.Run("type AcknowledgeNotesEditor Wrong.");
            app.Phone.Run("tap Save");

            string screen = app.Phone.Run("tap Accept all");

            // Accept all skips the denied card, accepts the four open ones, and its button
            // disappears once none remain open.
            Assert.Equal(new bool?[] { false, true, true, true, true }, LastWeeksCards.Select(t => t.IsAcknowledged));
            Assert.DoesNotContain("AcknowledgeAllButton", screen);
        }

        [Fact]
        public void MealWaiverYesWaivesThePenalisedMeal_NoAsksWhetherTheBreakWasPrevented()
        {
            OpenLastWeek();

            app.Phone.Run("tap MWYesButton");
            // The meal waiver buttons act on the third card of the week.
            Assert.True(LastWeeksCards[2].Meal1Waived);

            string screen = app.Phone.Run("tap MWNoButton");
            Assert.Contains("'Break prevented' [Yes] [No]", screen);
            app.Phone.Run("alert Yes");

            Assert.False(LastWeeksCards[2].Meal1Waived);
            Assert.True(LastWeeksCards[2].WasPrevented);

            // A save the server can't make, as when the shift is gone, is reported.
            var thursday = app.Server.Data.ShiftOf(LastWeeksCards[2]);
            // Removing the card's shift makes the next save fail. The finally block puts the shift
            // back for later tests.
            app.Server.Data.Shifts.Remove(thursday);
            try
            {
                Assert.Contains("'Something went wrong.'", app.Phone.Run("tap MWYesButton") + app.Phone.Run("wait 300"));
                app.Phone.Run("alert accept");
            }
            finally
            {
                app.Server.Data.Shifts.Add(thursday);
            }
        }

        [Fact]
        public void AShiftsTimeCardFromTheSchedule_AndTheLandingCardsCount()
        {
            string screen = app.LogIn("amartin", "Welcome1");
            // The constructor reset every card to open, so this counts every card from
            // lastWeekStart through today.
            int open = app.Server.Data.TimeCardsOf(101, lastWeekStart, DateTime.Today).Count(t => t.IsAcknowledged == null);
            Assert.Contains("You have " + open + " time cards to review.", screen);

            // Single throws unless exactly one shift falls on lastWeekStart.
            ShiftRecord shift = app.Server.Data.ShiftsOf(101, lastWeekStart, lastWeekStart).Single();
            var activities = shift.Activities.Select(a => new ESSEmployeeActivity { ActivityID = a.ActivityID, Start = a.Start, End = a.End, LocalDate = shift.LocalDate, StoreID = shift.StoreID }).ToList();
            // The page is pushed through Phone.Loop.Post instead of being called directly, so it
            // opens on the app's loop.
            app.Phone.Loop.Post(() => Application.Current.MainPage.Navigation.PushModalAsync(new ScheduleDayPage(new List<ShiftData> { new ShiftData(activities) })));
            screen = app.Phone.Run("tap Time card");

            Assert.Contains("Label 'Accepted'", screen);
            Assert.Contains("Label 'Hours 7:30'", screen);
            // Going back closes the modal page before the next test starts.
            app.Phone.Run("back");
        }

        /// <summary>
        /// The week view's day sends the shift's date in the phone's culture (12/14/2026).
        /// </summary>
        [Fact]
        public void AShiftsTimeCardFromTheWeekViewsDay_YesAcceptsIt()
        {
            app.LogIn("amartin", "Welcome1");
            DateTime monday = ScheduleTests.ThisMonday;

            string screen = app.Run("tab Schedule", "tap Week", "tap Mon", "tap Time Cards");

            // Removing carriage returns makes the multi-line match independent of line endings.
            Assert.Contains("SvgCachedImage #BackButton src=back.svg (tap)\nLabel 'Time Cards' (tap)\nLabel '" + monday.ToString("D") + "'\nLabel 'IN'\nLabel 'OUT'\nLabel 'Scheduled'\nLabel '" + DateTime.Today.AddHours(9).ToShortTimeString() + "'", screen.Replace("\r", ""));
            Assert.Contains("Label 'Regular: 7:30'", screen);
            Assert.Contains("#AcknowledgementLabel 'Accepted'", app.Run("tap YesButton"));
            // Yes on the day's page sets IsAcknowledged on that day's only card.
            Assert.True(app.Server.Data.TimeCardsOf(101, monday, monday).Single().IsAcknowledged);
        }
    }
}
