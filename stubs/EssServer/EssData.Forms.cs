// Stand-in for the company's ESS server: store forms, their answers, and employee surveys.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Communication;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.StoreVisit;

namespace EssServer
{
    public partial class EssData
    {
        /// <summary>
        /// Store forms: StoreID null for every store; open from StartDate to EndDate (null: no end).
        /// </summary>
        public List<EmployeeForms> Forms { get; set; } = new List<EmployeeForms>();

        public List<ReviewAuditGrade> ReviewAuditGrades { get; set; } = new List<ReviewAuditGrade>();

        public List<FormResponseRecord> FormResponses { get; set; } = new List<FormResponseRecord>();

        /// <summary>
        /// Surveys for every employee, open from StartDate to EndDate, with their questions.
        /// </summary>
        public List<ESSSurvey> Surveys { get; set; } = new List<ESSSurvey>();

        public List<SurveyResponseRecord> SurveyResponses { get; set; } = new List<SurveyResponseRecord>();

        /// <summary>
        /// The forms a store has to fill in on a date: open that day, for that store, and not yet
        /// completed there.
        /// </summary>
        public IEnumerable<EmployeeForms> FormsToComplete(int storeID, DateTime date)
        {
            return Forms.Where(f => (f.StoreID == null || f.StoreID == storeID)
                && f.StartDate.Date <= date.Date && (f.EndDate == null || f.EndDate.Value.Date >= date.Date)
                && !FormResponses.Any(r => r.FormID == f.EmployeeFormsID && r.StoreID == storeID));
        }
    }

    /// <summary>
    /// A completed form: who filled it in at which store, its answers and photos.
    /// </summary>
    public class FormResponseRecord : FormResponses
    {
        public List<FormResponseAnswers> Answers { get; set; } = new List<FormResponseAnswers>();
        public List<EmployeeFormImage> Images { get; set; } = new List<EmployeeFormImage>();
    }

    /// <summary>
    /// An employee's answers to a survey.
    /// </summary>
    public class SurveyResponseRecord
    {
        public int SurveyID { get; set; }
        public int EmployeeID { get; set; }
        public DateTime DateCompleted { get; set; }
        public List<ESSSurveyQuestion> Questions { get; set; } = new List<ESSSurveyQuestion>();
    }
}
