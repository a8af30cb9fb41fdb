using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ESS.services.Classes;
using ESSMobile.Components.Communication.Classes;
using DORLALIA.Services.Foundation.Communication;
using Fenbero.services.Classes;

namespace ESSMobile.Managers
{
	/// <summary>
	/// The CommunicationManager which encapsulates all the web service calls and passes the data to the call back.
	/// </summary>
	public class CommunicationManager
	{
		private static CommunicationManager instance;
		/// <summary>
		/// A singleton instance of the CommunicationManager.
		/// </summary>
		public static CommunicationManager Instance
		{
			get
			{
				if (instance == null) instance = new CommunicationManager();
				return instance;
			}
		}
		/// <summary>
		/// These read the current employee on every access instead of caching, so calls made after
		/// the employee changes use the new session; App.Singleton.Employee must be set.
		/// </summary>
		private static Session session
		{
			get { return App.Singleton.Employee.Session; }
		}
		private static int userID
		{
			get { return App.Singleton.Employee.EmployeeID; }
		}
		private static int storeID
		{
			get { return App.Singleton.Employee.StoreID; }
		}

		/// <summary>
		/// Creates partial request to get a list of communication categories applicable to ESS.
		/// </summary>
		public async Task<List<CommunicationCategory>> GetCommunicationCategoriesForESS()
		{
			return await CommunicationManagerProxy.GetCommunicationCategoriesForESS(session);
		}
	
		/// <summary>
		/// Creates partial request to get the dashboard widget values.
		/// </summary>
		public async Task<CommunicationDashboardStats> GetCommunicationDashboardStats()
		{
			return await CommunicationManagerProxy.GetCommunicationDashboardStats(
				session, userID);
		}
	
		/// <summary>
		/// Creates partial request to get a list of all communication documents currently expecting action from a user.
		/// </summary>
		public async Task<List<CommunicationDocumentListItem>> GetCommunicationDocumentList(string storeIDs, int documentStatusID, DateTime startDate, DateTime endDate)
		{
			// Both dates are formatted by HelperMethods.ToDateString; storeIDs goes to the proxy
			// as one unchanged string.
			return await CommunicationManagerProxy.GetCommunicationDocumentList(session, userID, storeIDs, documentStatusID, HelperMethods.ToDateString(startDate), HelperMethods.ToDateString(endDate), false);
		}
	
		/// <summary>
		/// Creates a request to get the dashboard widget detail values.
		/// </summary>
		public async Task<List<CommunicationDashboardStatsReport>> GetCommunicationDashboardStatsReport(short documentStatus)
		{
			return await CommunicationManagerProxy.GetCommunicationDashboardStatsReport(session, userID, documentStatus);
		}
		
		/// <summary>
		/// A partial loader to get the data for the dashboard of ESS.
		/// </summary>
		public async Task<List<CommunicationDashboardData>> GetCommunicationDashboardDataForESS(DateTime date)
		{
			// The proxy takes the date before the user ID here, unlike the other calls.
			return await CommunicationManagerProxy.GetCommunicationDashboardDataForESS(session, HelperMethods.ToDateString(date), userID);
		}

		/// <summary>
		/// Creates a request to get a communication.
		/// </summary>
		/// <returns>The communication.</returns>
		/// <param name="communicationID">Communication I.</param>
		public async Task<CommunicationDocumentListItem> GetCommunication(int communicationID)
		{
			return await CommunicationManagerProxy.GetCommunication(session, communicationID);
		}

		/// <summary>
		/// Gets forms to be completed.
		/// </summary>
		/// <returns>The store forms to complete.</returns>
		public async Task<List<EmployeeForm>> GetStoreFormsToComplete()
		{
			List<EmployeeForm> employeeForms = new List<EmployeeForm>();

			// Uses GetDateString rather than ToDateString, based on the device's local date.
			var date = HelperMethods.GetDateString(DateTime.Today);

			// Forms are looked up by the employee's store, not the user ID.
			var results = await CommunicationManagerProxy.GetStoreFormsToComplete(session, storeID, date);
			// Each raw item becomes an EmployeeForm in server order; an empty reply yields an
			// empty list.
			for (int i = 0; i < results.Count; i++)
			{
				var employeeForm = new EmployeeForm(results[i]);
				employeeForms.Add(employeeForm);
			}

			return employeeForms;
		}

		/// <summary>
		/// Gets the questions of form formID, each wrapped as an EmployeeFormQuestion in server
		/// order; an empty reply yields an empty list.
		/// </summary>
		public async Task<List<EmployeeFormQuestion>> GetStoreFormQuestionsToAnswer(int formID)
		{
			List<EmployeeFormQuestion> formQuestions = new List<EmployeeFormQuestion>();

			List<EmployeeQuestions> questions = new List<EmployeeQuestions>();

			questions = await CommunicationManagerProxy.GetStoreFormQuestionsToAnswer(session, formID);
			for (int i = 0; i < questions.Count; i++)
			{
				var question = new EmployeeFormQuestion(questions[i]);
				formQuestions.Add(question);
			}
			return formQuestions;
		}
	}
}
