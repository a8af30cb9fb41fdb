// Stand-in for the company's ESS server: its Surveys service (surveys an employee answers).
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace EssServer.Services
{
    public class SurveysService : ServiceBase
    {
        public SurveysService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// The surveys open on the date that the employee has not answered yet, without their
        /// questions.
        /// </summary>
        public List<ESSSurvey> GetEmployeeSurveyForESS(ActiveSession session, int storeID, DateTime date)
        {
            return Data.Surveys
                .Where(s => s.StartDate.Date <= date.Date && s.EndDate.Date >= date.Date
                    && !Data.SurveyResponses.Any(r => r.SurveyID == s.SurveyID && r.EmployeeID == session.Employee.EmployeeID))
                .Select(s => new ESSSurvey { SurveyID = s.SurveyID, Name = s.Name, StartDate = s.StartDate, EndDate = s.EndDate })
                .ToList();
        }

        public List<ESSSurveyQuestion> GetEmployeeSurveyQuestionsForESS(ActiveSession session, int surveyID)
        {
            return Data.Surveys.FirstOrDefault(s => s.SurveyID == surveyID)?.SurveyQuestions ?? new List<ESSSurveyQuestion>();
        }

        public void SaveEmployeeSurvey(ActiveSession session, int surveyID, List<ESSSurveyQuestion> questions)
        {
            Data.SurveyResponses.Add(new SurveyResponseRecord
            {
                SurveyID = surveyID,
                EmployeeID = session.Employee.EmployeeID,
                DateCompleted = DateTime.Now,
                Questions = questions ?? new List<ESSSurveyQuestion>(),
            });
        }
    }
}
