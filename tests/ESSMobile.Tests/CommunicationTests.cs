using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class CommunicationTests
    {
        readonly AppFixture app;

        public CommunicationTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Logs in and opens communications from the landing page's card.
        /// </summary>
        string OpenCommunications(string user = "amartin", string password = "Welcome1")
        {
            // Logging in starts from a fresh login page. Tab 0 is the landing page, whose
            // TotalCommunicationsLabel opens communications; the screen after that tap is
            // returned.
            app.LogIn(user, password);
            app.Phone.Run("tab 0");
            return app.Phone.Run("tap TotalCommunicationsLabel");
        }

        [Fact]
        public void CategoriesShowTheirCountsAndAnotherCategoryListsItsDocumentsBySubcategory()
        {
            string screen = OpenCommunications();

            // The count leaves out documents in subcategories; the expired one is not listed.
            Assert.Contains("'Company News (2)'", screen);
            Assert.Contains("'Policies (1)'", screen);
            Assert.Contains("December newsletter", screen);
            Assert.DoesNotContain("Summer sale prices", screen);
            Assert.DoesNotContain("Code of conduct", screen);

            screen = app.Phone.Run("tap Policies (1)");

            Assert.DoesNotContain("December newsletter", screen);
            // The order is checked by text position: the loose document (Code of conduct), then
            // the Health and Safety header, then the document under it (Fire exits). A missing
            // text gives -1 and breaks the >= 0 test or the order, and the screen becomes the
            // failure message.
            int loose = screen.IndexOf("Code of conduct"), header = screen.IndexOf("'Health and Safety'"), inSubCategory = screen.IndexOf("Fire exits");
            Assert.True(loose >= 0 && loose < header && header < inSubCategory, screen);
        }

        [Fact]
        public void ADocumentWithAFileIsSavedOnTheDeviceAndOneWithoutShowsItsText()
        {
            string saved = Path.Combine(app.Phone.Files.Folder, "December newsletter.txt");
            if (File.Exists(saved))
                File.Delete(saved);
            OpenCommunications();

            string screen = app.Phone.Run("tap December newsletter");

            Assert.Contains("File saved successfully.", screen);
            Assert.Equal(File.ReadAllBytes(Path.Combine(app.Server.Data.DataFolder, "files", "December newsletter.txt")), File.ReadAllBytes(saved));
            // The "File saved" alert must be closed before the next document can be tapped.
            app.Phone.Run("alert accept");

            screen = app.Phone.Run("tap Holiday opening hours");

            Assert.Contains("== ViewDocumentPage 'Holiday opening hours'", screen);
            // Communication 1 has no file, so its text is shown on ViewDocumentPage, and no
            // acknowledgement sheet is asked.
            Assert.Contains(app.Server.Data.FindCommunication(1).Text, screen);
            Assert.DoesNotContain("[sheet]", screen);
            app.Phone.Run("tap Close");
        }

        [Fact]
        public void AcknowledgingATrackedDocumentStopsTheQuestionAndLowersTheCardCount()
        {
            // Employee 101's acknowledgement of communication 3 (Code of conduct) is cleared so
            // that the sheet is asked. Logging in again then makes the card from this data.
            app.Server.Data.FindCommunication(3).AcknowledgedBy.Remove(101);
            app.LogIn("amartin", "Welcome1");
            int before = CardCount();
            app.Phone.Run("tap TotalCommunicationsLabel");
            app.Phone.Run("tap Policies (1)");

            Assert.Contains("[sheet] 'Document acknowledgement'", app.Phone.Run("tap Code of conduct"));
            app.Phone.Run("sheet Yes");
            app.Phone.Run("tap Close");

            Assert.DoesNotContain("[sheet]", app.Phone.Run("tap Code of conduct"));
            app.Phone.Run("tap Close");
            app.LogIn("amartin", "Welcome1");
            // Acknowledging lowers the count by one after a fresh login, for example from 3 to 2.
            Assert.Equal(before - 1, CardCount());
        }

        [Fact]
        public void ADownloadThatFailsSaysSoAndAsksNoAcknowledgement()
        {
            // File 9002 is the Fire exits file, as finally shows; renaming it makes its download
            // fail.
            app.Server.Data.Files.First(f => f.FileID == 9002).FileName = "missing.txt";
            // With Code of conduct already acknowledged, tapping it later must show no sheet. Any
            // sheet there would be one left from the failed download.
            app.Server.Data.FindCommunication(3).AcknowledgedBy.Add(101);
            try
            {
                OpenCommunications();
                app.Phone.Run("tap Policies (1)");

                string screen = app.Phone.Run("tap Fire exits");

                Assert.Contains("Unable to download file, please try again.", screen);
                Assert.DoesNotContain("[sheet]", screen);
                app.Phone.Run("alert accept");

                // The failed document is not held over to the next one, which is acknowledged.
                Assert.DoesNotContain("[sheet]", app.Phone.Run("tap Code of conduct"));
                app.Phone.Run("tap Close");
            }
            finally
            {
                // This undoes both changes for the other tests, whether or not the asserts pass.
                app.Server.Data.FindCommunication(3).AcknowledgedBy.Remove(101);
                app.Server.Data.Files.First(f => f.FileID == 9002).FileName = "Fire exits.txt";
            }
        }

        /// <summary>
        /// The communication card's count, on the landing tab.
        /// </summary>
        int CardCount()
        {
            app.Phone.Run("tab 0");
            // The last screen line naming TotalCommunicationsLabel holds the count as the text
            // between its first two quote marks. Last throws if no such line is shown, and
            // int.Parse throws if that text is not a number.
            string line = app.Phone.Run("screen").Split('\n').Last(l => l.Contains("#TotalCommunicationsLabel"));
            return int.Parse(line.Split('\'')[1]);
        }
    }
}
