/*
 * Wraps calls to the forms service. Each static method serializes its arguments, including the
 * Session, into one JSON object with Json.NET. It posts that object through
 * ServiceManager.PostAsync with Service.Forms and a remote method name. The class holds no state,
 * and callers supply the session and store on each call.
 */
using ESS.services.Classes;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.StoreVisit;
using Fenbero.services.Classes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class FormsManagerProxy
    {
        public static async Task<List<EmployeeForm>> GetFormsForESS(Session session, int storeID, string date)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, date = date });

            // The fully qualified type argument names the same ESS.services.Classes.EmployeeForm
            // that the return type uses, so the list passes straight through.
            return await ServiceManager.PostAsync<List<ESS.services.Classes.EmployeeForm>>(Service.Forms, "GetFormsForESS", new string[]{ strParams });
        }

        public static async Task<List<EmployeeFormQuestion>> GetFormQuestionsForESS(Session session, int formID)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, formID = formID });

            return await ServiceManager.PostAsync<List<EmployeeFormQuestion>>(Service.Forms, "GetFormQuestionsForESS", new string[] { strParams });
        }

        /// <summary>
        /// The question and image lists are serialized as nested JSON arrays inside the one
        /// parameter object; a null list is written as null. No reply is read.
        /// </summary>
        public static async Task SaveFormAnswers(Session session, int formID, int storeID, List<EmployeeFormQuestion> questions, List<EmployeeFormImage> images)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, formID = formID, storeID = storeID, questions = questions, images = images });

            await ServiceManager.PostAsync(Service.Forms, "SaveFormAnswers", new string[] { strParams });
        }

        public static async Task<List<ReviewAuditGrade>> GetReviewAuditGrades(Session session)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session });

            return await ServiceManager.PostAsync<List<ReviewAuditGrade>>(Service.Forms, "GetReviewAuditGrades", new string[] { strParams });
        }

        /// <summary>
        /// storeID and date are the same inputs GetFormsForESS takes, but only an int comes back.
        /// </summary>
        public static async Task<int> GetESSFormsNotifications(Session session, int storeID, string date)
        {
            string strParams = JsonConvert.SerializeObject(new { session = session, storeID = storeID, date = date });

            return await ServiceManager.PostAsync<int>(Service.Forms, "GetESSFormsNotifications", new string[]{ strParams });
        }
    }
}
