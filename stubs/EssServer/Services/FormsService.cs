// Stand-in for the company's ESS server: its Forms service (store forms an employee fills in).
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.Communication;
using DORLALIA.Services.Foundation.StoreVisit;

namespace EssServer.Services
{
    public class FormsService : ServiceBase
    {
        public FormsService(EssData data)
            : base(data)
        {
        }

        public List<FormReply> GetFormsForESS(ActiveSession session, int storeID, DateTime date)
        {
            return Data.FormsToComplete(storeID, date).Select(f => new FormReply { FormID = f.EmployeeFormsID, Name = f.EmployeeFormName }).ToList();
        }

        public List<FormQuestionReply> GetFormQuestionsForESS(ActiveSession session, int formID)
        {
            return Questions(formID).Select(q => new FormQuestionReply { QuestionID = q.EmployeeQuestionID, QuestionTitle = q.Text, Type = q.ScoringType }).ToList();
        }

        public List<ReviewAuditGrade> GetReviewAuditGrades(ActiveSession session)
        {
            return Data.ReviewAuditGrades;
        }

        /// <summary>
        /// Keeps the answers and photos; the form is then complete for the store.
        /// </summary>
        public void SaveFormAnswers(ActiveSession session, int formID, int storeID, List<FormAnswer> questions, List<EmployeeFormImage> images)
        {
            Dictionary<int, EmployeeQuestions> asked = Questions(formID).ToDictionary(q => q.EmployeeQuestionID);
            List<FormAnswer> answers = questions ?? new List<FormAnswer>();
            if (answers.Any(a => !asked.ContainsKey(a.QuestionID)))
                throw new ArgumentException("The answers are not those of form " + formID + ".");

            Data.FormResponses.Add(new FormResponseRecord
            {
                FormResponseID = Data.FormResponses.Count + 1,
                FormID = formID,
                StoreID = storeID,
                StoreCodeName = Data.FindStore(storeID)?.StoreCodeName,
                EmployeeID = session.Employee.EmployeeID,
                EmployeeName = session.Employee.Name,
                DateCompleted = DateTime.Now,
                Answers = answers.Select(a => new FormResponseAnswers
                {
                    FormQuestionID = a.QuestionID,
                    Question = asked[a.QuestionID].Text,
                    ScoringType = asked[a.QuestionID].ScoringType,
                    Answer = a.Answer,
                    Comment = a.Comment,
                    HasPictures = images != null && images.Count > 0,
                }).ToList(),
                Images = images ?? new List<EmployeeFormImage>(),
            });
        }

        public int GetESSFormsNotifications(ActiveSession session, int storeID, DateTime date)
        {
            return Data.FormsToComplete(storeID, date).Count();
        }

        /// <summary>
        /// A form's active questions in display order; an unknown form has none.
        /// </summary>
        IEnumerable<EmployeeQuestions> Questions(int formID)
        {
            EmployeeForms form = Data.Forms.FirstOrDefault(f => f.EmployeeFormsID == formID);
            return form == null ? Enumerable.Empty<EmployeeQuestions>() : form.EmployeeFormsQuestions.Where(q => q.IsActive).OrderBy(q => q.DisplayOrder);
        }
    }

    /// <summary>
    /// A form as the app lists it (its EmployeeForm).
    /// </summary>
    public class FormReply
    {
        public int FormID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A question as the app shows it (its EmployeeFormQuestion); no Answer, so the app's own
    /// "unanswered" stays until the employee answers.
    /// </summary>
    public class FormQuestionReply
    {
        public int QuestionID { get; set; }
        public string QuestionTitle { get; set; }
        public ScoringTypes Type { get; set; }
    }

    /// <summary>
    /// An answered question as the app sends it back.
    /// </summary>
    public class FormAnswer
    {
        public int QuestionID { get; set; }
        public int Answer { get; set; }
        public string Comment { get; set; }
    }
}
