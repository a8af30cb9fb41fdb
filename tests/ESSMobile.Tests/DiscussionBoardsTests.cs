using System;
using System.Linq;
using System.Text.RegularExpressions;
using SkiaSharp;
using Xunit;

namespace ESSMobile.Tests
{
    /// <summary>
    /// The "App" collection shares the one AppFixture, and xUnit runs a collection's tests one at a
    /// time, which the single app on the phone needs.
    /// </summary>
    [Collection("App")]
    public class DiscussionBoardsTests
    {
        readonly AppFixture app;

        public DiscussionBoardsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Logs in as amartin and opens the board from the shell's More tab.
        /// </summary>
        string OpenBoard(string name)
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab More");
            app.Phone.Run("tap Discussion boards");
            app.Phone.Run("tap " + name);
            return app.Phone.Run("screen");
        }

        /// <summary>
        /// Posts a message and answers the number the screen gives its post.
        /// </summary>
        string PostMessage(string text)
        {
            app.Phone.Run("type AddMessageEditor " + text);
            app.Phone.Run("tap Post");
            return Post(text);
        }

        /// <summary>
        /// Returns the N of the first screen line "post N: …" that contains the text, or "" when
        /// none does, because a failed Match has an empty group; [^\n]* keeps the match on one
        /// line, and Regex.Escape lets the text hold any characters. Example: "  post 12: 'Hello
        /// x'" with text "Hello x" gives "12".
        /// </summary>
        string Post(string text)
        {
            return Regex.Match(app.Phone.Run("screen"), @"post (\d+): [^\n]*" + Regex.Escape(text)).Groups[1].Value;
        }

        /// <summary>
        /// First throws when no line holds the text, which fails the test at that point.
        /// </summary>
        static string Line(string screen, string text)
        {
            return screen.Split('\n').First(line => line.Contains(text));
        }

        [Fact]
        public void BoardsAreBrowsedByLocationTypeSearchedAndPagedByLastPost()
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab More");
            string boards = app.Phone.Run("tap Discussion boards");
            Assert.Contains("'Store (1)'", boards);
            Assert.Contains("'District (1)'", boards);
            // Expects the board list to leave out this board for amartin.
            Assert.DoesNotContain("Riverside Team", boards);

            app.Phone.Run("type BoardsSearchBar Ideas");
            string found = app.Phone.Run("enter BoardsSearchBar");
            Assert.DoesNotContain("Store News", found);
            Assert.Contains("District Ideas", found);

            // Empties the search so the full list is back and Store News can be tapped.
            app.Phone.Run("type BoardsSearchBar ");
            app.Phone.Run("tap Store News");
            string firstPage = app.Phone.Run("screen");
            Assert.Contains("What is new at Main Street", firstPage);
            // The indent before "post" counts only post lines, not reply lines; the first page
            // expects exactly 10 posts.
            Assert.Equal(10, Regex.Matches(firstPage, @"\n +post \d+:").Count);

            // Loads the next page, so the screen should then list more than the first 10 posts.
            string more = app.Phone.Run("board scroll");
            Assert.True(Regex.Matches(more, @"\n +post \d+:").Count > 10);
            Assert.DoesNotContain("pinned", more);
        }

        [Fact]
        public void PostsAMessageAPhotoAndASurveyAndRefusesAnEmptyPost()
        {
            OpenBoard("Store News");
            // An empty editor raises an alert, which must be accepted before the next command.
            Assert.Contains("Post message required", app.Phone.Run("tap Post"));
            app.Phone.Run("alert accept");

            Assert.NotEqual("", PostMessage("Message " + Guid.NewGuid()));

            string photo = System.IO.Path.GetTempFileName();
            // The picked photo holds the bytes of the server's first board file, so it is a real
            // image.
            System.IO.File.WriteAllBytes(photo, Convert.FromBase64String(app.Server.Data.BoardFiles[0].Content));
            app.Phone.Run("tap Take a Photo");
            app.Phone.Run("sheet From Gallery");
            // Answers the gallery's pick with the temp file's path.
            app.Phone.Run("photo " + photo);
            string withPhoto = "Photo " + Guid.NewGuid();
            string post = PostMessage(withPhoto);
            Assert.Contains("'[image] " + withPhoto, Line(app.Phone.Run("screen"), "post " + post + ":"));
            string textOnly = "Text " + Guid.NewGuid();
            post = PostMessage(textOnly);
            // A text-only post made right after the photo post must not carry the image, so the
            // photo goes with one post only.
            Assert.DoesNotContain("[image]", Line(app.Phone.Run("screen"), "post " + post + ":"));

            string question = "Survey " + Guid.NewGuid();
            app.Phone.Run("tap survey.svg");
            app.Phone.Run("type SurveyQuestionEntry " + question);
            app.Phone.Run("tap add_button.svg");
            app.Phone.Run("tap add_button.svg");
            app.Phone.Run("type Answer Early");
            app.Phone.Run("type Answer Late");
            app.Phone.Run("tap AddSurveyButton");
            // Each answer shows an empty choice "( )" until it is answered.
            Assert.Contains("[survey] '" + question + " ( ) Early ( ) Late [Answer]'", app.Phone.Run("screen"));
        }

        [Fact]
        public void RepliesReactsAnswersSurveysAndViewsAllReplies()
        {
            OpenBoard("Store News");
            string post = PostMessage("React " + Guid.NewGuid());

            app.Phone.Run("board reply " + post);
            Assert.Contains("'Well said'", app.Phone.Run("board reply " + post + " Well said"));
            // "post.0" names the post's first reply; 101 is the EmployeeID the server stores for
            // amartin, as checked further down.
            app.Phone.Run("board like " + post + ".0");
            Assert.True(app.Server.Data.BoardReplies.Last().Reactions.ContainsKey(101));
            Assert.Contains("like 1*", Line(app.Phone.Run("board like " + post), "post " + post + ":"));
            // Celebrate replaces the user's like (like drops to 0); the star marks the user's own
            // reaction.
            Assert.Contains("like 0 interesting 0 celebrate 1*", Line(app.Phone.Run("board celebrate " + post), "post " + post + ":"));
            Assert.Contains("Celebrate  / • Alex Martin", app.Phone.Run("board who " + post));
            app.Phone.Run("alert accept");
            // Celebrating a second time takes the reaction off, leaving every count at 0.
            Assert.Contains("like 0 interesting 0 celebrate 0", Line(app.Phone.Run("board celebrate " + post), "post " + post + ":"));

            string survey = Post("Which day suits the team lunch?");
            // The 50/50 split depends on the votes the seeded survey already holds before this
            // answer.
            Assert.Contains("50% Friday 50% Saturday", Line(app.Phone.Run("board answer " + survey + " Saturday"), "post " + survey + ":"));

            string all = app.Phone.Run("board all " + Post("New window display"));
            Assert.Contains("== ViewAllRepliesPage", all);
            Assert.Contains("'Can we add lights?'", all);
            app.Phone.Run("back");
        }

        [Fact]
        public void EditsAndDeletesMyPostAndReportsAnothers()
        {
            OpenBoard("Store News");
            string post = PostMessage("Mine " + Guid.NewGuid());
            app.Phone.Run("board more " + post);
            app.Phone.Run("sheet Edit Post");
            string edited = "Edited " + Guid.NewGuid();
            app.Phone.Run("type AddMessageEditor " + edited);
            app.Phone.Run("tap Post");
            post = Post(edited);
            Assert.NotEqual("", post);

            app.Phone.Run("board more " + post);
            app.Phone.Run("sheet Delete Post");
            // Confirming with Yes returns the board screen, which should no longer show the edited
            // post.
            Assert.DoesNotContain(edited, app.Phone.Run("alert Yes"));

            string others = Post("Weekly note 10");
            Assert.Contains("[Report Post]", app.Phone.Run("board more " + others));
            Assert.Contains("This post has been reported.", app.Phone.Run("sheet Report Post"));
            app.Phone.Run("alert accept");
            Assert.Contains(101, app.Server.Data.BoardPosts.Single(p => p.Content == "Weekly note 10").ReportedBy);
        }
    
        [Fact]
        public void UploadsAVideoThatProcessesThenPlaysWithAToken()
        {
            // One second of processing, against the 11000 ms wait below, leaves time for the
            // screen to show the finished video.
            app.Server.Data.VideoProcessingSeconds = 1;
            OpenBoard("Store News");
            string clip = System.IO.Path.GetTempFileName();
            // A file of 4096 zero bytes serves as the clip.
            System.IO.File.WriteAllBytes(clip, new byte[4096]);
            app.Phone.Run("tap Take a Photo");
            app.Phone.Run("sheet Upload video");
            app.Phone.Run("photo " + clip);
            string text = "Clip " + Guid.NewGuid();
            PostMessage(text);
            Assert.Contains("being processed", Line(app.Phone.Run("screen"), text));

            app.Phone.Run("wait 11000");
            Assert.Contains(text + " [video]'", app.Phone.Run("screen"));
            app.Phone.Run("board video " + Post(text));
            app.Phone.Run("wait 300");
            Assert.Matches(@"WebView #WebPlayer video http://127\.0\.0\.1:\d+/ESS/media/\w+: playing", app.Phone.Run("screen"));
            app.Phone.Run("back");
        }

        [Fact]
        public void AnnotatesAnImageAndPostsItAsAReply()
        {
            OpenBoard("Store News");
            string post = Post("New window display");
            app.Phone.Run("board image " + post);
            app.Phone.Run("tap DrawButton");
            // Three points make one stroke; undoing it must bring the 600x400 px canvas back to 0
            // px drawn.
            Assert.DoesNotContain(" 0 px drawn", app.Phone.Run("draw 10,10 60,40 100,80"));
            Assert.Contains("600x400 px, 0 px drawn", app.Phone.Run("tap UndoButton"));
            app.Phone.Run("draw 20,20 80,20");
            Assert.Contains("== DiscussionBoardPage", app.Phone.Run("tap Save"));

            var reply = app.Server.Data.BoardReplies.Last();
            Assert.Equal(101, reply.EmployeeID);
            // The reply is expected to begin with an img tag holding a base64 PNG data URL; the
            // group captures the base64 text.
            string png = Regex.Match(reply.Content, "^<img src=\"data:image/png;base64,([^\"]+)\"").Groups[1].Value;
            using (var picture = SKBitmap.Decode(Convert.FromBase64String(png)))
            {
                // 2 px a unit: the stroke along y 20 is black; the undone one's (80,60) shows the picture.
                Assert.Equal(SKColors.Black, picture.GetPixel(100, 40));
                Assert.Equal(picture.GetPixel(500, 300), picture.GetPixel(160, 120));
            }

            string all = app.Phone.Run("board all " + post);
            // Takes the last image reply by Alex Martin, whose id has the form "post.reply".
            string image = Regex.Matches(all, @"reply (\d+\.\d+): Alex Martin [^\n]*'\[image\]'").Last().Groups[1].Value;
            Assert.Contains("== ImageEditorPage", app.Phone.Run("board image " + image));
            app.Phone.Run("back");
        }
    }
}
