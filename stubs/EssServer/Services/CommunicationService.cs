// Stand-in for the company's ESS server: its Communication service (documents by category, and
// their acknowledgement).
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Communication;

namespace EssServer.Services
{
    public class CommunicationService : ServiceBase
    {
        public CommunicationService(EssData data)
            : base(data)
        {
        }

        public List<CommunicationCategory> GetCommunicationCategoriesForESS(ActiveSession session)
        {
            return Data.CommunicationCategories;
        }

        public List<CommunicationSubCategory> GetCommunicationSubCategoriesForESS(ActiveSession session)
        {
            return Data.CommunicationSubCategories;
        }

        /// <summary>
        /// The communications published on date, newest first.
        /// </summary>
        public List<CommunicationDashboardData> GetCommunicationDashboardDataForESS(ActiveSession session, DateTime date, int employeeID)
        {
            return Data.PublishedCommunications(date).Select(c => new CommunicationDashboardData
            {
                CommunicationID = c.CommunicationID,
                CategoryID = c.CategoryID,
                SubCategoryID = c.SubCategoryID,
                DocumentTitle = c.Title,
                DocumentDescription = c.Description,
                FileID = c.FileID,
                FileName = Data.FindFile(c.FileID)?.FileName,
                StartDate = c.StartDate,
            }).ToList();
        }

        /// <summary>
        /// Null when the communication is unknown.
        /// </summary>
        public CommunicationDocumentListItem GetCommunication(ActiveSession session, int communicationID)
        {
            CommunicationRecord communication = Data.FindCommunication(communicationID);
            if (communication == null)
                return null;

            return new CommunicationDocumentListItem
            {
                CommunicationID = communication.CommunicationID,
                TrackAcknowledgement = communication.TrackAcknowledgement,
                DocumentText = communication.Text,
            };
        }

        public bool CheckIfAcknowledgedForESS(ActiveSession session, int communicationID, int employeeID)
        {
            return Data.FindCommunication(communicationID)?.AcknowledgedBy.Contains(employeeID) ?? false;
        }

        public void SaveAcknowledgementForESS(ActiveSession session, int communicationID, int employeeID)
        {
            CommunicationRecord communication = Data.FindCommunication(communicationID);
            if (communication != null && !communication.AcknowledgedBy.Contains(employeeID))
                communication.AcknowledgedBy.Add(employeeID);
        }

        /// <summary>
        /// The communications published today that the employee still has to acknowledge.
        /// </summary>
        public int GetPublishedCommunicationCountForESS(ActiveSession session, int employeeID)
        {
            return Data.PublishedCommunications(DateTime.Today).Count(c => c.TrackAcknowledgement && !c.AcknowledgedBy.Contains(employeeID));
        }
    }
}
