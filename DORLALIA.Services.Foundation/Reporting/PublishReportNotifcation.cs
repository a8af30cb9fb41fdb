/*
 * Carries a published report's ID, name and creation time as a serializable record. Each property
 * reads and writes its own private backing field with no checks. The T4TS attribute exposes the
 * same shape as a TypeScript interface.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Reporting
{
    [Serializable]
    [TypeScriptInterface]
    public class PublishReportNotifcation
    {
        private int publishReportID;
        private string publishedReportName;
        private DateTime createdDate;

        public int PublishReportID
        {
            get { return publishReportID; }
            set { publishReportID = value; }
        }

        public string PublishedReportName
        {
            get { return publishedReportName; }
            set { publishedReportName = value; }
        }

        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }
    }
}
