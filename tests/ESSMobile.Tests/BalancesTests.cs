using System;
using System.Collections.Generic;
using System.Linq;
using EssServer;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class BalancesTests
    {
        readonly AppFixture app;

        public BalancesTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void BalancesShowEachBanksTakenScheduledAndBalanceThenTheContract()
        {
            // This copies the list of time-off days, so that finally can restore it after the
            // changes below.
            List<TimeOffDay> held = app.Server.Data.TimeOffDays.ToList();
            app.Server.Data.TimeOffDays.RemoveAll(d => d.EmployeeID == 101);
            // This is the only day left for employee 101: 240 minutes of balance type 1, which the
            // Vacation row shows as Scheduled 4:00.
            app.Server.Data.TimeOffDays.Add(new TimeOffDay { EmployeeID = 101, BalanceType = 1, Date = DateTime.Today, Minutes = 240 });
            short lockDays = app.Server.Data.SystemOptions.TimeOffRequestLockDays;
            try
            {
                app.LogIn("amartin", "Welcome1");
                app.Phone.Run("tab More");
                string screen = app.Phone.Run("tap Balances");

                // Only the start of the Vacation row is matched; the expiry text after "Will
                // expire: " is left open.
                Assert.Contains("row 0: Label 'Vacation' | Label '• Taken: 0:00' | Label '• Scheduled: 4:00' | Label '• Balance: 116:00' | Label '• 16.00 Will expire: ", screen);
                Assert.Contains("row 1: Label 'Sick' | Label '• Taken: 0:00' | Label '• Scheduled: 0:00' | Label '• Balance: 40:00'", screen);
                Assert.Contains("Label 'Contract balance' | Label '• Monthly contracted hours: 140.00' | Label '• Current contract balance:", screen);

                // Two sick days sent through the app count as scheduled, those of this year (the
                // view reads the balances when the tabs are made, at log in).
                app.Server.Data.SystemOptions.TimeOffRequestLockDays = 0;
                // This borrows TimeOffTests' helpers on the same fixture. FreeDay(21) gives the
                // first of the two sick days that SendSick sends.
                var timeOff = new TimeOffTests(app);
                DateTime from = timeOff.FreeDay(21);
                timeOff.SendSick(from, from.AddDays(1));
                app.LogIn("amartin", "Welcome1");
                // Each day counts 8 hours, but only when it falls in the current year. With both
                // days this year, 8 * 2 = 16 gives Scheduled 16:00 and Balance 24:00. With the
                // second day in the next year, it gives 8:00 and 32:00.
                int hours = 8 * new[] { from, from.AddDays(1) }.Count(d => d.Year == DateTime.Today.Year);
                Assert.Contains($"row 1: Label 'Sick' | Label '• Taken: 0:00' | Label '• Scheduled: {hours}:00' | Label '• Balance: {40 - hours}:00'", app.Run("tab More", "tap Balances"));
            }
            finally
            {
                // This runs whether or not the asserts pass. It restores the lock days and drops
                // employee 101's requests. Clearing and refilling from held also removes any
                // time-off day the test added.
                app.Server.Data.SystemOptions.TimeOffRequestLockDays = lockDays;
                app.Server.Data.TimeOffRequests.RemoveAll(r => r.EmployeeID == 101);
                app.Server.Data.TimeOffDays.Clear();
                app.Server.Data.TimeOffDays.AddRange(held);
            }
        }
    }
}
