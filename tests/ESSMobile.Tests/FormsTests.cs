using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class FormsTests
    {
        readonly AppFixture app;

        public FormsTests(AppFixture app)
        {
            this.app = app;
        }

        void OpenForm(string name)
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab 0");
            app.Phone.Run("tab More");
            app.Phone.Run("tap Forms");
            app.Phone.Run("tap " + name);
        }

        [Fact]
        public void FillingAFormKeepsItsAnswersAndPhotosAndTheFormLeavesTheList()
        {
            // These two temporary files are the pictures: the camera hands back shelf, and the
            // gallery hands back door.
            string shelf = Path.GetTempFileName(), door = Path.GetTempFileName();
            File.WriteAllBytes(shelf, new byte[] { 1, 2, 3 });
            File.WriteAllBytes(door, new byte[] { 4, 5 });
            OpenForm("Store opening check");

            // One answer is given per question, in order, and the first also gets a comment. Per
            // the assert below, 4, Good, True and No are saved as 3, 2, 1 and 0.
            foreach (string answer in new[] { "4", "Good", "True", "No" })
            {
                app.Phone.Run("tap " + answer);
                if (answer == "4")
                    app.Phone.Run("type CommentEditor Mostly clean");
                app.Phone.Run("tap NextArrow");
            }
            // Each camera.svg tap opens a sheet. "Take a Photo" then camera gives shelf; "From
            // Gallery" then photo gives door.
            app.Phone.Run("tap camera.svg");
            app.Phone.Run("sheet Take a Photo");
            app.Phone.Run("camera " + shelf);
            app.Phone.Run("tap camera.svg");
            app.Phone.Run("sheet From Gallery");
            app.Phone.Run("photo " + door);
            string screen = app.Phone.Run("tap Finish");

            // Single requires exactly one saved response for form 1, so a response left from an
            // earlier run fails the test.
            var saved = app.Server.Data.FormResponses.Single(r => r.FormID == 1);
            Assert.Equal(3, saved.StoreID);
            Assert.Equal(new[] { 3, 2, 1, 0 }, saved.Answers.Select(a => a.Answer));
            Assert.Equal("Mostly clean", saved.Answers[0].Comment);
            // The images are stored as base64 of the files' bytes: {1, 2, 3} is AQID and {4, 5} is
            // BAU=.
            Assert.Equal(new[] { "AQID", "BAU=" }, saved.Images.Select(i => i.Content));
            Assert.Contains("'Form response saved'", screen);
            Assert.DoesNotContain("Store opening check", screen);
            Assert.Contains("Weekly safety walk", screen);
        }

        [Fact]
        public void AnUnansweredQuestionKeepsTheFormOnItAndNotApplicableCountsAsAnAnswer()
        {
            OpenForm("Weekly safety walk");

            // NextArrow with no answer keeps the form on 1/2. N/A counts as an answer, so the next
            // tap moves on to 2/2.
            app.Phone.Run("tap NextArrow");
            Assert.Contains("'1/2'", app.Phone.Run("screen"));
            app.Phone.Run("tap N/A");
            Assert.Contains("'2/2'", app.Phone.Run("tap NextArrow"));
            app.Phone.Run("tap Cancel");
        }

        [Fact]
        public void FormsCardCountsTheFormsTheStoreHasStillToFillIn()
        {
            string screen = app.LogIn("amartin", "Welcome1");

            // The expected count is worked out from the server's data for store 3 and today rather
            // than fixed. It must be 1 or 2, since the filling test can remove one form from the
            // list.
            int open = app.Server.Data.FormsToComplete(3, DateTime.Today).Count();
            Assert.InRange(open, 1, 2);
            Assert.Contains($"'You have {open} forms to review.'", screen);
        }
    }
}
