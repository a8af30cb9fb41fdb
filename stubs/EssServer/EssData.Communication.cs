// Stand-in for the company's ESS server: its communications (documents published to employees by
// category and subcategory) and who has acknowledged them.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Communication;

namespace EssServer
{
    public partial class EssData
    {
        public List<CommunicationCategory> CommunicationCategories { get; set; } = new List<CommunicationCategory>();
        public List<CommunicationSubCategory> CommunicationSubCategories { get; set; } = new List<CommunicationSubCategory>();
        public List<CommunicationRecord> Communications { get; set; } = new List<CommunicationRecord>();

        public CommunicationRecord FindCommunication(int communicationID)
        {
            return Communications.FirstOrDefault(c => c.CommunicationID == communicationID);
        }

        /// <summary>
        /// The communications published on date, newest first.
        /// </summary>
        public IEnumerable<CommunicationRecord> PublishedCommunications(DateTime date)
        {
            return Communications.Where(c => c.StartDate.Date <= date.Date && (c.EndDate == null || c.EndDate.Value.Date >= date.Date)).OrderByDescending(c => c.StartDate);
        }
    }

    /// <summary>
    /// A communication: SubCategoryID -1 when it has none; FileID 0 when it has no file (Files
    /// names it), and then Text is the document. Published from StartDate to EndDate (none: no
    /// end). AcknowledgedBy holds the employees who acknowledged it.
    /// </summary>
    public class CommunicationRecord
    {
        public int CommunicationID { get; set; }
        public int CategoryID { get; set; }
        public int SubCategoryID { get; set; } = -1;
        public string Title { get; set; }
        public string Description { get; set; }
        public string Text { get; set; }
        public int FileID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool TrackAcknowledgement { get; set; }
        public List<int> AcknowledgedBy { get; set; } = new List<int>();
    }
}
