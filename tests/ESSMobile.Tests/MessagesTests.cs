/*
 * Checks the messages list under More and the landing page's message card against the fixture's
 * server messages, ordered by start date with the newest first. The deleting tests check that the
 * removal shows both on screen and in the server data, and the last test restores the messages it
 * cut down.
 */
using System;
using System.Linq;
using EssServer;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class MessagesTests
    {
        readonly AppFixture app;

        public MessagesTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void MessagesPageListsSubjectsDatesAndTextAndDeletesOne()
        {
            DateTime start = DateTime.Today.AddDays(-1), end = DateTime.Today.AddDays(6);
            // Message 90 is removed by the delete tap below, so nothing else needs to undo it.
            app.Server.Data.Messages.Add(new EmployeeMessage { EmployeeMessageID = 90, EmployeeID = 101, Subject = "Stocktake: Sunday", Message = "Stocktake starts at 7.", StartDate = start, EndDate = end });
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab More");
            string screen = app.Phone.Run("tap Messages");
            // The row this message lands in, matching the page's order by descending start date.
            int row = app.Server.Data.CurrentMessages(101, DateTime.Today).OrderByDescending(m => m.StartDate).ToList().FindIndex(m => m.EmployeeMessageID == 90);

            // Only 'Stocktake' of the subject 'Stocktake: Sunday' appears, followed by the date
            // range in M/d/yyyy.
            Assert.Contains($"row {row}: Label 'Stocktake' | Label '•' | Label '{start:M/d/yyyy} - {end:M/d/yyyy}' | Label '•' | Label 'Stocktake starts at 7.'", screen);

            screen = app.Phone.Run($"tap src=delete.svg#{row}");

            Assert.DoesNotContain("Stocktake", screen);
            Assert.DoesNotContain(app.Server.Data.Messages, m => m.EmployeeMessageID == 90);
        }

        [Fact]
        public void LandingCardTurnsThroughTheMessagesAndShowsTheOneTapped()
        {
            var messages = app.Server.Data.CurrentMessages(101, DateTime.Today).OrderByDescending(m => m.StartDate).ToList();
            app.LogIn("amartin", "Welcome1");

            // Turns the card to its second message, so the counter reads 2 / total.
            string screen = app.Phone.Run("row MessagesView 1");
            Assert.Contains($"Label '2'\nLabel '/'\nLabel '{messages.Count}'", screen.Replace("\r", ""));

            app.Phone.Run("tap " + messages[1].Message);
            Assert.Contains($"[alert] '': '{messages[1].Message}' [Close]", app.Phone.Run("screen"));
            app.Phone.Run("alert Close");
        }

        [Fact]
        public void DeletingTheLastMessageOnTheCardLeavesNoneToCount()
        {
            var held = app.Server.Data.Messages.ToList();
            // Leaves employee 102 (slee) only message 4, so deleting row 0 empties the card.
            app.Server.Data.Messages.RemoveAll(m => m.EmployeeID == 102 && m.EmployeeMessageID != 4);
            try
            {
                app.LogIn("slee", "Welcome2");
                string screen = app.Phone.Run("tap src=delete.svg#0").Replace("\r", "");

                // Both the position and the total drop to 0.
                Assert.Contains("Label '0'\nLabel '/'\nLabel '0'", screen);
                Assert.DoesNotContain(app.Server.Data.Messages, m => m.EmployeeID == 102);
            }
            finally
            {
                app.Server.Data.Messages.Clear();
                app.Server.Data.Messages.AddRange(held);
            }
        }
    }
}
