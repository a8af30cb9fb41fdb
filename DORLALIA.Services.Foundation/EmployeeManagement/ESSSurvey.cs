/*
 * Describes a survey with a name, a date range and its questions; each question carries a numeric
 * type code, a numeric answer and an answer text.
 */
using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class ESSSurvey
    {
        public int SurveyID { get; set; }

        public string Name { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public List<ESSSurveyQuestion> SurveyQuestions { get; set; }
    }

    [T4TS.TypeScriptInterface]
    public class ESSSurveyQuestion
    {
        /// <summary>
        /// Answer starts at -1, so an unanswered question can be told apart from an answer of 0.
        /// </summary>
        public ESSSurveyQuestion()
        {
            this.Answer = -1;
        }

        public int SurveyQuestionID { get; set; }

        public string Question { get; set; }

        public byte QuestionType { get; set; }

        public int Answer { get; set; }

        public string AnswerText { get; set; }
    }
}
