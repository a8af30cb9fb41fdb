/*
 * Async wrappers for the survey service. Each serializes the session and its arguments into a JSON
 * object keyed by parameter name. It posts that JSON to the named operation on Service.Surveys
 * through ServiceManager.PostAsync. Fetching surveys for a store and date, fetching one survey's
 * questions, and saving them are separate calls the caller sequences.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ESSMobile.Helpers;
using Fenbero.services.Classes;
using System.Threading.Tasks;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace ESSMobile.Managers
{
    public static class SurveysManagerProxy
    {
        public static async Task<List<ESSSurvey>> GetEmployeeSurveyForESS(Session session, int storeID, string date)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, date = date});
            return await ServiceManager.PostAsync<List<ESSSurvey>>(Service.Surveys, "GetEmployeeSurveyForESS", strParams);
        }

        public static async Task<List<ESSSurveyQuestion>> GetEmployeeSurveyQuestionsForESS(Session session, int surveyID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, surveyID = surveyID });
            return await ServiceManager.PostAsync<List<ESSSurveyQuestion>>(Service.Surveys, "GetEmployeeSurveyQuestionsForESS", strParams);
        }

        /// <summary>
        /// The whole questions list is serialized into the body. The non-generic PostAsync is used,
        /// so no result is read back.
        /// </summary>
        public static async Task SaveEmployeeSurvey(Session session, int surveyID, List<ESSSurveyQuestion> questions)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, surveyID = surveyID , questions = questions });
            await ServiceManager.PostAsync(Service.Surveys, "SaveEmployeeSurvey", strParams);
        }
    }
}
