/*
 * Wraps calls to the communication service. Each static method puts its arguments, including the
 * caller's Session, into one anonymous object and serializes it to JSON with Json.NET. It passes
 * that JSON string as the only element of a string array to ServiceManager.PostAsync, along with
 * Service.Communication and the remote method name. The typed result, if any, comes straight back
 * from PostAsync. The class holds no state, so the caller supplies the session on every call and
 * the methods can be called in any order. Dates and store ID lists are passed as strings exactly
 * as the caller formed them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.Communication;
using Fenbero.services.Classes;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Has no fields; every payload is built only from the arguments of the call that sends it.
    /// </summary>
    public static class CommunicationManagerProxy
    {
        /// <summary>
        /// The payload carries a single key, session, because the remote method needs nothing else.
        /// </summary>
        public static async Task<List<CommunicationCategory>> GetCommunicationCategoriesForESS(Session session)
        {
            // The anonymous object's property names become the JSON keys unchanged, so renaming
            // one here changes the key the service receives. The Session is written as a nested
            // object; for example {"session":{...}}.
            string strSession = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<CommunicationCategory>>(Service.Communication, "GetCommunicationCategoriesForESS", new string[] { strSession });
        }
        public static async Task<CommunicationDashboardStats> GetCommunicationDashboardStats(Session session, int userID)
        {
            // The local is named strSession but holds the whole parameter object; with userID 42
            // the JSON is {"session":{...},"userID":42}.
            string strSession = JsonConvert.SerializeObject(new { session = session, userID = userID });
            return await ServiceManager.PostAsync<CommunicationDashboardStats>(Service.Communication, "GetCommunicationDashboardStats", new string[] { strSession });
        }
        /// <summary>
        /// Seven values go into one object. storeIDs, startDate and endDate are sent as the
        /// caller's strings with no parsing or checking, so their format is whatever the caller
        /// built. trackedOnly goes out as a JSON true or false.
        /// </summary>
        public static async Task<List<CommunicationDocumentListItem>> GetCommunicationDocumentList(Session session, int userID, string storeIDs, int documentStatusID, string startDate, string endDate, bool trackedOnly)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session, userID = userID, storeIDs = storeIDs, documentStatusID = documentStatusID, startDate = startDate, endDate = endDate, trackedOnly = trackedOnly });
            return await ServiceManager.PostAsync<List<CommunicationDocumentListItem>>(Service.Communication, "GetCommunicationDocumentList", new string[] { strSession });
        }
        public static async Task<List<CommunicationDocumentListItem>> GetCommunicationDocumentListForESS(Session session, int employeeID, string loginDate)
        {
            // loginDate is sent as a string rather than a DateTime, so the proxy applies no date
            // formatting.
            string strSession = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID, loginDate = loginDate });
            return await ServiceManager.PostAsync<List<CommunicationDocumentListItem>>(Service.Communication, "GetCommunicationDocumentListForESS", new string[] { strSession });
        }        
        public static async Task<List<CommunicationDashboardStatsReport>> GetCommunicationDashboardStatsReport(Session session, int userID, short documentStatus)
        {
            // documentStatus is a short and is written as a plain JSON number, the same as the int
            // keys.
            string strSession = JsonConvert.SerializeObject(new { session = session, userID = userID, documentStatus = documentStatus });
            return await ServiceManager.PostAsync<List<CommunicationDashboardStatsReport>>(Service.Communication, "GetCommunicationDashboardStatsReport", new string[] { strSession });
        }
        public static async Task<List<CommunicationDashboardData>> GetCommunicationDashboardDataForESS(Session session, string date, int employeeID)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session, date = date, employeeID = employeeID });
            return await ServiceManager.PostAsync<List<CommunicationDashboardData>>(Service.Communication, "GetCommunicationDashboardDataForESS", new string[] { strSession });
        }
        /// <summary>
        /// The service reply is read as a bare int through PostAsync&lt;int&gt;, not as a list.
        /// </summary>
        public static async Task<int> GetPublishedCommunicationCountForESS(Session session, int employeeID)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session, employeeID = employeeID });
            return await ServiceManager.PostAsync<int>(Service.Communication, "GetPublishedCommunicationCountForESS", new string[] { strSession });
        }
        /// <summary>
        /// Returns one CommunicationDocumentListItem, the same type the list methods return per
        /// entry.
        /// </summary>
        public static async Task<CommunicationDocumentListItem> GetCommunication(Session session, int communicationID)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session, communicationID = communicationID });
            return await ServiceManager.PostAsync<CommunicationDocumentListItem>(Service.Communication, "GetCommunication", new string[] { strSession });
        }
        /// <summary>
        /// Uses the non-generic PostAsync, so no reply is read. The caller learns only that the
        /// awaited call finished. The local is named strMethod, but it holds the same kind of
        /// payload as the other methods.
        /// </summary>
        public static async Task SaveAcknowledgementForESS(Session session, int communicationID, int employeeID)
        {
            string strMethod = JsonConvert.SerializeObject(new { session = session, communicationID = communicationID, employeeID = employeeID });
            await ServiceManager.PostAsync(Service.Communication, "SaveAcknowledgementForESS", new string[] { strMethod });
        }
        /// <summary>
        /// Sends the same three keys as SaveAcknowledgementForESS and reads a bool back, so the two
        /// calls describe the same communication and employee pair.
        /// </summary>
        public static async Task<bool> CheckIfAcknowledgedForESS(Session session, int communicationID, int employeeID)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session, communicationID = communicationID, employeeID = employeeID });
            return await ServiceManager.PostAsync<bool>(Service.Communication, "CheckIfAcknowledgedForESS", new string[] { strSession });
        }
        /// <summary>
        /// This overload leaves categoryID, subCategoryID and userID out of the JSON entirely
        /// rather than sending defaults. Both overloads target the same remote name,
        /// SearchCommunicationDocument.
        /// </summary>
        public static async Task<List<CommunicationDocumentListItem>> SearchCommunicationDocument(Session session, string storeIDs, string searchWord, string startDate, string endDate)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session, storeIDs = storeIDs, searchWord = searchWord, startDate = startDate, endDate = endDate });
            return await ServiceManager.PostAsync<List<CommunicationDocumentListItem>>(Service.Communication, "SearchCommunicationDocument", new string[] { strSession });
        }
        public static async Task<List<CommunicationDocumentListItem>> SearchCommunicationDocument(Session session, string storeIDs, string searchWord, string startDate, string endDate, int categoryID, int subCategoryID, int userID)
        {
            // The three extra ints are not nullable, so a caller with no filter value sends
            // whatever int it passes, for example 0, rather than a JSON null.
            string strSession = JsonConvert.SerializeObject(new { session = session, storeIDs = storeIDs, searchWord = searchWord, startDate = startDate, endDate = endDate, categoryID = categoryID, subCategoryID = subCategoryID, userID = userID });
            return await ServiceManager.PostAsync<List<CommunicationDocumentListItem>>(Service.Communication, "SearchCommunicationDocument", new string[] { strSession });
        }
        public static async Task<List<CommunicationSubCategory>> GetCommunicationSubCategoriesForESS(Session session)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session});
            return await ServiceManager.PostAsync<List<CommunicationSubCategory>>(Service.Communication, "GetCommunicationSubCategoriesForESS", new string[] { strSession });
        }
        /// <summary>
        /// The request goes to Service.Communication, even though FormsManagerProxy routes its own
        /// form calls to Service.Forms.
        /// </summary>
        public static async Task<List<EmployeeForms>> GetStoreFormsToComplete(Session session, int storeID, string date)
        {
            string strSession = JsonConvert.SerializeObject(new { session = session, storeID = storeID, date = date });
            return await ServiceManager.PostAsync<List<EmployeeForms>>(Service.Communication, "GetStoreFormsToComplete", new string[] { strSession });
        }
        public static async Task<List<EmployeeQuestions>> GetStoreFormQuestionsToAnswer(Session session, int formID)
        {
            // Only formID and the session are sent; the questions come back as a list of
            // EmployeeQuestions.
            string strSession = JsonConvert.SerializeObject(new { session = session, formID = formID });
            return await ServiceManager.PostAsync<List<EmployeeQuestions>>(Service.Communication, "GetStoreFormQuestionsToAnswer", new string[] { strSession });
        }
    }
}
