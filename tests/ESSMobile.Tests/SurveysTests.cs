/*
 * Tests of surveys. Answering one saves its answers on the server, and cancelling one asks first
 * and saves nothing. OpenSurvey logs in and reaches a survey by name from the More tab.
 */
using System.Linq;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class SurveysTests
    {
        readonly AppFixture app;

        public SurveysTests(AppFixture app)
        {
            this.app = app;
        }

        void OpenSurvey(string name)
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab 0");
            app.Phone.Run("tab More");
            app.Phone.Run("tap Surveys");
            app.Phone.Run("tap " + name);
        }

        [Fact]
        public void AnsweringASurveySavesTheAnswers()
        {
            OpenSurvey("Employee satisfaction");

            // Each choice question is answered and then left with the next arrow. The last
            // question takes free text.
            foreach (string answer in new[] { "Likely", "Agree", "Yes" })
            {
                app.Phone.Run("tap " + answer);
                app.Phone.Run("tap NextArrow");
            }
            app.Phone.Run("type AnswerEditor More staff on weekends");
            string screen = app.Phone.Run("tap Finish");

            var saved = app.Server.Data.SurveyResponses.Single(r => r.SurveyID == 1 && r.EmployeeID == 101);
            // The three choices are stored as 4, 4 and 1, and the text question is stored as -1.
            Assert.Equal(new[] { 4, 4, 1, -1 }, saved.Questions.Select(q => q.Answer));
            Assert.Equal("More staff on weekends", saved.Questions[3].AnswerText);
            Assert.Contains("'Survey response saved'", screen);
            Assert.DoesNotContain("Employee satisfaction", screen);
        }

        [Fact]
        public void CancellingASurveyWarnsThatItsProgressWillBeLost()
        {
            OpenSurvey("Training feedback");
            app.Phone.Run("tap 3");

            Assert.Contains("'Survey progress will be lost'", app.Phone.Run("tap Cancel"));
            // Dismissing the warning keeps the survey open. The second Cancel is then confirmed
            // with OK.
            Assert.Contains("== SurveyResponsePage", app.Phone.Run("alert Cancel"));
            app.Phone.Run("tap Cancel");
            Assert.Contains("== MainPage 'Surveys'", app.Phone.Run("alert OK"));
            Assert.DoesNotContain(app.Server.Data.SurveyResponses, r => r.SurveyID == 2);
        }
    }
}
