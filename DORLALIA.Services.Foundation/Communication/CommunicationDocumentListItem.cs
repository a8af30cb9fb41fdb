using System;

namespace DORLALIA.Services.Foundation.Communication
{
    /// <summary>
    /// One communication document in a list.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class CommunicationDocumentListItem
    {
        public int CommunicationID { get; set; }
        public bool TrackAcknowledgement { get; set; }
        /// <summary>
        /// The text of a communication that has no file.
        /// </summary>
        public string DocumentText { get; set; }
    }
}
