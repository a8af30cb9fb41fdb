using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.Communication;

namespace ESS.services.Classes
{
    /// <summary>
    /// A question of a store form and the employee's answer: the foundation's EmployeeQuestions as
    /// the app shows it. Answer is -2 until answered; -1 means not applicable.
    /// </summary>
    public class EmployeeFormQuestion
    {
        public EmployeeFormQuestion()
        {
            Answer = -2;
        }

        public EmployeeFormQuestion(EmployeeQuestions question) : this()
        {
            QuestionID = question.EmployeeQuestionID;
            QuestionTitle = question.Text;
            Type = question.ScoringType;
        }

        public int QuestionID { get; set; }
        public string QuestionTitle { get; set; }
        public ScoringTypes Type { get; set; }
        public int Answer { get; set; }
        public string Comment { get; set; }
    }
}
