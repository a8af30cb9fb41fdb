/*
 * Tests the phone's time clock and break reminders, checking the punches the server records for
 * employee 101. xUnit builds a new instance for each test and disposes it afterwards. The
 * constructor clears the employee's punches and sets today's shifts aside, so each test starts
 * with no punch and no shift today. Dispose drops the shifts a test added, puts the saved ones
 * back, clears store 3's first zone alert and turns location off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using EssServer;
using Xunit;

namespace ESSMobile.Tests
{
    /// <summary>
    /// amartin clocking in at store 3 (code 003) today; each test lays out today's shifts itself.
    /// </summary>
    [Collection("App")]
    public class SoftClockTests : IDisposable
    {
        readonly AppFixture app;
        /// <summary>
        /// Today's shifts as they were before the test; Dispose restores them.
        /// </summary>
        readonly List<ShiftRecord> todaysShifts;

        public SoftClockTests(AppFixture app)
        {
            this.app = app;
            app.Server.Data.Punches.RemoveAll(p => p.EmployeeID == 101);
            todaysShifts = app.Server.Data.Shifts.Where(s => s.EmployeeID == 101 && s.LocalDate == DateTime.Today).ToList();
            app.Server.Data.Shifts.RemoveAll(todaysShifts.Contains);
        }

        public void Dispose()
        {
            // The test's own shifts are removed before the saved ones are re-added. Reversing the
            // order would remove the restored shifts as well.
            app.Server.Data.Shifts.RemoveAll(s => s.EmployeeID == 101 && s.LocalDate == DateTime.Today);
            app.Server.Data.Shifts.AddRange(todaysShifts);
            app.Server.Data.FindStore(3).Zones[0].SoftClockAlert = false;
            app.Phone.Run("location off");
        }

        void AddShiftToday(params ShiftActivity[] activities)
        {
            // Start and End are minutes of the day. For example, 540 shows as 09:00 AM, and 1020 −
            // 540 = 480 minutes shows as the 8:00 length.
            app.Server.Data.Shifts.Add(new ShiftRecord { EmployeeID = 101, StoreID = 3, LocalDate = DateTime.Today, Activities = activities.ToList() });
        }

        string OpenClock()
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab More");
            return app.Phone.Run("tap Clock");
        }

        [Fact]
        public void ScheduledToday_ClockInConfirmsThePunchWithTheTime()
        {
            AddShiftToday(new ShiftActivity { ActivityID = 1, Start = 540, End = 1020 });
            // With location on, the punch carries latitude 43.65, which is checked as the string
            // "43.65".
            app.Phone.Run("location 43.65 -79.38");
            string screen = OpenClock();
            Assert.Contains("'09:00 AM'", screen);
            Assert.Contains("'8:00'", screen);

            screen = app.Phone.Run("tap Clock in") + app.Phone.Run("wait 300");

            Assert.Contains("E101 Alex Martin / Time clock punch confirmed / " + DateTime.Now.ToString("d"), screen);
            PunchRecord punch = app.Server.Data.Punches.Single(p => p.EmployeeID == 101);
            // NoSchedule is false because a shift exists today.
            Assert.Equal((PunchTypes.In, "43.65", false), (punch.Type, punch.Latitude, punch.NoSchedule));
        }

        [Fact]
        public void NotScheduled_ATypedStoreCodeClocksIn_AWrongOneIsRefused()
        {
            // With no shift today, the clock asks for a store code. 999 is refused, while 003 is
            // confirmed against its store name.
            OpenClock();
            app.Phone.Run("type EnteredStoredCode 999");
            Assert.Contains("'Invalid store code'", app.Phone.Run("tap Clock in"));
            app.Phone.Run("alert accept");

            app.Phone.Run("type EnteredStoredCode 003");
            Assert.Contains("'Confirm store / 003 Main Street' [Yes] [No]", app.Phone.Run("tap Clock in") + app.Phone.Run("wait 300"));

            Assert.Contains("Time clock punch confirmed", app.Phone.Run("alert Yes") + app.Phone.Run("wait 300"));
            // A punch made through a typed store code is recorded with NoSchedule set.
            Assert.True(app.Server.Data.Punches.Single(p => p.EmployeeID == 101).NoSchedule);
        }

        [Fact]
        public void ASecondPunchSoonAfterTheFirst_AsksAboutTheEarlyClockIn()
        {
            AddShiftToday(new ShiftActivity { ActivityID = 1, Start = 540, End = 1020 });
            app.Server.Data.FindStore(3).Zones[0].SoftClockAlert = true;
            // An In punch from ten minutes ago, kept as truncated minutes of the day. Together
            // with the zone's alert, it makes the next punch count as early.
            app.Server.Data.Punches.Add(new PunchRecord { EmployeeID = 101, StoreID = 3, LocalDate = DateTime.Today, Time = (short)(DateTime.Now.TimeOfDay.TotalMinutes - 10), Type = PunchTypes.In });
            OpenClock();

            string screen = app.Phone.Run("tap Clock in") + app.Phone.Run("wait 300");
            Assert.Contains("[alert] 'Early clock in'", screen);
            // The punch is kept in whole minutes, so the break reads 10 or, past the next minute, 11.
            Assert.Matches("Break 1[01] Minutes", screen);
            Assert.Contains("Time clock punch confirmed", app.Phone.Run("alert accept") + app.Phone.Run("wait 300"));

            // Accepting the alert records the second punch as Out, after the existing In.
            Assert.Equal(new[] { PunchTypes.In, PunchTypes.Out }, app.Server.Data.Punches.Where(p => p.EmployeeID == 101).Select(p => p.Type));
        }

        [Fact]
        public void BreakRemindersAreSet_ThenCleared()
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab More");
            app.Phone.Run("tap Breaks");
            app.Phone.Run("pick BreakStartPicker 12:00");
            app.Phone.Run("pick BreakEndPicker 12:30");

            app.Phone.Run("tap Save");
            // Saving sets two alarms: ID 1 at the break start and ID 2 at its end.
            Assert.Equal(new[] { (1, 12, 0), (2, 12, 30) }, app.Phone.Notifications.Alarms.Select(a => (a.NotificationID, a.TimeToSend.Hour, a.TimeToSend.Minute)));

            app.Phone.Run("tap Clear");
            // Clear removes both alarms.
            Assert.Empty(app.Phone.Notifications.Alarms);
        }
    }
}
