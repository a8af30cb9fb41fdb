/*
 * Drives the app end to end through the shared fixture: LogIn and Phone.Run return the rendered
 * screen as text, and the tests compare that text with figures worked out from the fixture's
 * in-memory server data. Tests that change that data, the server version or the profile picture
 * put it back in a finally block. Every class in the "App" collection shares the one fixture, and
 * later tests read the same data. The tests cover the landing cards, pull-to-refresh, the approved
 * time-off card, the profile picture round trip through the server and the older tile page.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DORLALIA.Services.Foundation.Common;
using ESSMobile.Components.Balances.Views;
using ESSMobile.Components.Breaks.Views;
using ESSMobile.Components.Forms.Views;
using ESSMobile.Components.Foundation.Views;
using ESSMobile.Components.Messages.Views;
using ESSMobile.Components.Notification.Views;
using ESSMobile.Components.Rankings.Views;
using ESSMobile.Components.Schedule.Views;
using ESSMobile.Components.ShiftExchange.Views;
using ESSMobile.Components.SoftClock.Views;
using ESSMobile.Components.TimeCards.Views;
using ESSMobile.Components.TimeOffRequests.Views;
using EssServer;
using Newtonsoft.Json;
using SkiaSharp;
using Xunit;

namespace ESSMobile.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one at a time against a single shared AppFixture,
    /// so state left by one test is seen by the next.
    /// </summary>
    [Collection("App")]
    public class LandingTests
    {
        readonly AppFixture app;

        public LandingTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public async Task TheLandingCardsShowTheirFiguresAndATapOpensTheirTab()
        {
            string screen = app.LogIn("amartin", "Welcome1");
            var data = app.Server.Data;
            // Start of the fiscal week that contains today; time cards are counted from one week
            // before it through today.
            DateTime weekStart = data.FiscalCalendar.GetWeeks().First(w => w.WeekStartingDate <= DateTime.Today && DateTime.Today <= w.WeekEndingDate).WeekStartingDate;
            // The rank is fetched straight from the server with yesterday's date, and only the
            // "WTD" entry is compared with the card.
            var ranks = await app.Server.PostAsync("Rankings/GetEmployeeRanks", new { session = App.Singleton.Employee.Session, storeID = 3, employeeNumber = "E101", yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") });
            var week = JsonConvert.DeserializeObject<ESS.services.Classes.EmployeeRanks>(await ranks.Content.ReadAsStringAsync()).TimePeriodRanks.First(r => r.TimePeriod == "WTD");

            // Only time cards whose IsAcknowledged is still null count as waiting.
            Assert.Contains($"#TotalTimeCardsLabel '{data.TimeCardsOf(101, weekStart.AddDays(-7), DateTime.Today).Count(t => t.IsAcknowledged == null)}'", screen);
            Assert.Contains($"#RankWithinMyStoreLabel '{week.KPI1StoreRank}'", screen);
            Assert.Contains($"#AvailableFormsLabel 'You have {data.FormsToComplete(3, DateTime.Today).Count()} forms to review.'", screen);
            Assert.Contains($"#AvailableCommunicationsLabel 'You have {data.PublishedCommunications(DateTime.Today).Count(c => c.TrackAcknowledgement && !c.AcknowledgedBy.Contains(101))} communications to review.'", screen);
            // Line endings are normalised so the '/' label and the message total can be matched as
            // adjacent lines.
            Assert.Contains("Label '/'\nLabel '" + data.CurrentMessages(101, DateTime.Today).Count() + "'", screen.Replace("\r", ""));
            // Pairs of card text and the title of the tab it should open; the time off card opens
            // the tab titled Requests.
            foreach (var (card, tab) in new[] { ("Schedule", "Schedule"), ("Shift Exchange", "Shift Exchange"), ("Time Cards", "Time Cards"), ("Time Off Requests", "Requests"),
                ("Performance", "Performance"), ("Messages", "Messages"), ("Forms", "Forms"), ("Communication", "Communication") })
            {
                // Returning to the first tab before each tap puts the landing cards back on
                // screen.
                app.Phone.Run("tab 0");
                app.Phone.Run("tap " + card);
                Assert.Equal(tab, App.Singleton.MainTabbedPage.CurrentPage.Title);
            }
            // Leaves the app on the landing tab for whichever test runs next.
            app.Phone.Run("tab 0");
        }

        [Fact]
        public void PullingTheLandingPageDownReloadsTheCards()
        {
            app.LogIn("amartin", "Welcome1");
            var data = app.Server.Data;
            // Expected values are taken before the data changes: after the refresh there should be
            // one more message, one form fewer and one document fewer.
            var message = new EmployeeMessage { EmployeeMessageID = 999, EmployeeID = 101, Subject = "Stock take", Message = "Stock take on Friday.", StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(7) };
            int count = data.CurrentMessages(101, DateTime.Today).Count() + 1;
            // forms[0] and documents[0] below need at least one form and one unacknowledged
            // document in the seed data, or the test throws before the try.
            var forms = data.FormsToComplete(3, DateTime.Today).ToList();
            var documents = data.PublishedCommunications(DateTime.Today).Where(c => c.TrackAcknowledgement && !c.AcknowledgedBy.Contains(101)).ToList();
            // A response record for the first form marks it as answered by employee 101 at store
            // 3.
            var response = new FormResponseRecord { FormID = forms[0].EmployeeFormsID, StoreID = 3, EmployeeID = 101 };
            data.Messages.Add(message);
            data.FormResponses.Add(response);
            documents[0].AcknowledgedBy.Add(101);
            try
            {
                // Reloads the landing page; the screen is read with a separate command afterwards.
                app.Phone.Run("refresh");

                string screen = app.Phone.Run("screen").Replace("\r", "");
                Assert.Contains("Stock take on Friday.", screen);
                Assert.Contains("Label '/'\nLabel '" + count + "'", screen);
                Assert.Contains($"#TotalFormCardsLabel '{forms.Count - 1}'", screen);
                Assert.Contains($"#TotalCommunicationsLabel '{documents.Count - 1}'", screen);
            }
            finally
            {
                // Undoes the three changes so the shared data again matches what other tests
                // expect.
                data.Messages.Remove(message);
                data.FormResponses.Remove(response);
                documents[0].AcknowledgedBy.Remove(101);
            }
        }

        [Fact]
        public void TheTimeOffCardShowsAnApprovedRequestUntilTapped()
        {
            // Snapshot of every notification, restored in full at the end because opening the
            // Requests tab removes some.
            var held = app.Server.Data.Notifications.ToList();
            // The is pattern covers both request types, and the && then narrows them to employee
            // 101's approved ones.
            var approved = held.Where(n => n.EmployeeID == 101 && n.NotificationType is NotificationTypes.PTORequest or NotificationTypes.TimeoffRequest && n.State == (int)TimeOffRequestStates.Approved).ToList();
            try
            {
                string screen = app.LogIn("amartin", "Welcome1");
                Assert.Contains($"#ApprovedRequestsLabel 'You have {approved.Count} approved requests.'", screen);

                app.Phone.Run("tap Time Off Requests");
                Assert.Equal("Requests", App.Singleton.MainTabbedPage.CurrentPage.Title);
                // Going back to the first tab and refreshing re-reads the card after the Requests
                // tab has been opened.
                screen = app.Run("tab 0", "refresh");

                Assert.DoesNotContain("approved requests", screen);
                // None of the approved notifications may still be on the server.
                Assert.DoesNotContain(app.Server.Data.Notifications, approved.Contains);
            }
            finally
            {
                app.Server.Data.Notifications.Clear();
                app.Server.Data.Notifications.AddRange(held);
            }
        }

        [Fact]
        public async Task ANewProfilePictureIsCroppedKeptByTheServerAndShownOnTheLandingPage()
        {
            // A unique temp file name, so a run never picks up an image left by an earlier one.
            string photo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // A 900 by 600 orange-red picture: it is wider than tall, so a square result shows
            // that it was cropped.
            using (var bitmap = new SKBitmap(900, 600))
            {
                bitmap.Erase(SKColors.OrangeRed);
                using (var stream = File.Create(photo))
                    bitmap.Encode(stream, SKEncodedImageFormat.Png, 100);
            }
            var employee = app.Server.Data.Employees.Single(e => e.EmployeeID == 101);
            try
            {
                app.LogIn("amartin", "Welcome1");
                app.Phone.Run("tap editProfile.svg");
                string profile = app.Phone.Run("screen");
                Assert.Contains("Label 'E101'", profile);
                Assert.Contains("#BorrowedStoreLabel '004 Riverside'", profile);
                app.Phone.Run("tap Change Profile Picture");
                app.Phone.Run("sheet From Gallery");
                app.Phone.Run("photo " + photo);
                app.Phone.Run("wait 800");
                app.Phone.Run("tap Save");
                app.Phone.Run("tap Save");
                app.Phone.Run("wait 300");

                // The server keeps the upload as a base64 board file named after the employee, and
                // both the server and the app point at its FileID.
                var file = app.Server.Data.BoardFiles.Single(f => f.FileID == employee.FileID);
                Assert.Equal("ESS_101_pf.png", file.FileName);
                Assert.Equal(employee.FileID, App.Singleton.Employee.FileID);
                using (var saved = SKBitmap.Decode(Convert.FromBase64String(file.Content)))
                {
                    // A square image from a 900 by 600 source shows the crop, and alpha 0 at (1,
                    // 1) means the corner is left transparent.
                    Assert.Equal(saved.Width, saved.Height);
                    Assert.Equal(SKColors.OrangeRed, saved.GetPixel(saved.Width / 2, saved.Height / 2));
                    Assert.Equal(0, saved.GetPixel(1, 1).Alpha);
                }

                string landing = app.LogIn("amartin", "Welcome1");
                // Substring(24) drops the 24 characters of "Image #ProfileImage src=", which
                // leaves the image URL.
                string url = landing.Split('\n').First(l => l.StartsWith("Image #ProfileImage src=")).Substring(24).Trim();
                Assert.StartsWith(App.Singleton.URL + "services/image.aspx?session=", url);
                Assert.Contains("&fileid=" + employee.FileID + "&", url);
                // Downloading that URL must return exactly the bytes the server stored.
                Assert.Equal(Convert.FromBase64String(file.Content), await app.Server.Client.GetByteArrayAsync(url));
            }
            finally
            {
                // Removes the picture and sets FileID back to 0, the no-picture value that the
                // camera test expects.
                app.Server.Data.BoardFiles.RemoveAll(f => f.FileID == employee.FileID);
                employee.FileID = 0;
                app.LogOut();
            }
        }

        [Fact]
        public void CancellingTheCameraLeavesThePictureAsItWas()
        {
            app.LogIn("amartin", "Welcome1");
            // File count beforehand, so the test can show that nothing was uploaded.
            int files = app.Server.Data.BoardFiles.Count;
            app.Phone.Run("tap editProfile.svg");
            app.Phone.Run("tap Change Profile Picture");
            app.Phone.Run("sheet Take a Photo");
            // The camera returns no photo here, which the test name treats as a cancelled capture.
            app.Phone.Run("camera");
            app.Phone.Run("wait 800");
            app.Phone.Run("tap Save");

            string screen = app.Phone.Run("screen");
            Assert.Contains("== EmployeeProfile", screen);
            // The profile page stays open and still shows the default image.
            Assert.Contains("Image #ProfileImage src=employee_Profile.png", screen);
            Assert.Equal(files, app.Server.Data.BoardFiles.Count);
            Assert.Equal(0, app.Server.Data.Employees.Single(e => e.EmployeeID == 101).FileID);
            // Leaves the profile page so the next test starts from the landing view.
            app.Phone.Run("tap BackButton");
        }

        [Fact]
        public void EachTileOfTheOlderPageOpensItsPageAndTheTilesCarryTheCounts()
        {
            // Saved so the finally block can restore it for later tests.
            float version = app.Server.Data.Version;
            app.Server.Data.Version = 2;
            try
            {
                // Logging out and starting the phone again lets the next login see server version
                // 2 and build the older single page.
                app.LogOut();
                app.Phone.Start();
                string screen = app.LogIn("amartin", "Welcome1").Replace("\r", "");

                Assert.Contains("Label 'Notifications'\nLabel '" + app.Server.Data.Notifications.Count(n => n.EmployeeID == 101) + "'", screen);
                Assert.Contains("Label 'Messages'\nLabel '" + app.Server.Data.CurrentMessages(101, DateTime.Today).Count() + "'", screen);
                // No tile may show an empty count.
                Assert.DoesNotContain("Label ''", screen);
                var page = Assert.IsType<MainPage>(Xamarin.Forms.Application.Current.MainPage);
                // Tile image names, each paired with the page it should push.
                foreach (var (tile, view) in new[] { ("schedule.svg", typeof(SchedulePage)), ("timeCard.svg", typeof(TimeCardPage)), ("request.svg", typeof(TimeOffRequestPage)),
                    ("clock.svg", typeof(SoftClockPage)), ("balances.svg", typeof(BalanceView)), ("shiftExchange.svg", typeof(ShiftExchangePage)), ("notifications.svg", typeof(NotificationPage)),
                    ("rankings.svg", typeof(RankingsLandingPage)), ("messages.svg", typeof(MessagesPage)), ("breaks.svg", typeof(BreaksPage)), ("formsIcon.svg", typeof(FormsPage)) })
                {
                    app.Phone.Run("tap " + tile);
                    // The tapped tile's page must be on top of the navigation stack; BackButton
                    // then pops it.
                    Assert.IsType(view, page.NavigationStack.Last());
                    app.Phone.Run("tap BackButton");
                }
            }
            finally
            {
                // Restores the version and restarts the phone so later tests get the tabbed shell
                // again.
                app.Server.Data.Version = version;
                app.LogOut();
                app.Phone.Start();
            }
        }
    }
}
