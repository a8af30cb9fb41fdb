/*
 * Plain data classes that carry notification data, each marked with the T4TS [TypeScriptInterface]
 * attribute so a matching TypeScript interface can be generated from it. LandingNotifications is
 * the aggregate type. It groups lists of Notification, MessageNotification, StringNumber and
 * TimeOffRequestNotification with list types from the Reporting, Communication and
 * DiscussionBoards namespaces, plus one flag and one count. The classes hold no logic beyond field
 * storage and defaults.
 */
using DORLALIA.Services.Foundation.Administration;
using DORLALIA.Services.Foundation.Communication;
using DORLALIA.Services.Foundation.DiscussionBoards;
using DORLALIA.Services.Foundation.Reporting;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using T4TS;

namespace DORLALIA.Services.Foundation.Common
{
    [TypeScriptInterface]
    public class MessageNotification
    {
        private int messageID = new Int32();

        public int MessageID
        {
            get { return this.messageID; }
            set { this.messageID = value; }
        }      

        public MessageNotification()
        {
            // A default-built notification has MessageID -1, not the 0 that the field gets from
            // new Int32().
            this.MessageID = -1;           
        }

        public MessageNotification(int messageID, int storeID, bool read)
        {            
            this.MessageID = messageID;        
        }
    }

    [TypeScriptInterface]
    public class StringNumber
    {
        /// <summary>
        /// A generic label and numeric value pair; LandingNotifications uses it for its store
        /// survey and event post-mortem lists.
        /// </summary>
        public string Name { get; set; }
        public double Value { get; set; }
    }

    [TypeScriptInterface]
    public class Notification
    {
        private string store;

        public string Store
        {
            get { return this.store; }
            set { this.store = value; }
        }
        private int count = new Int32();

        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        /// <summary>
        /// Week is a byte (0 to 255) and Year a short (up to 32767), so values taken from int
        /// sources need an explicit cast before they are assigned.
        /// </summary>
        private byte week = new Byte();

        public byte Week
        {
            get { return this.week; }
            set { this.week = value; }
        }
        private int storeID = new Int32();

        public int StoreID
        {
            get { return this.storeID; }
            set { this.storeID = value; }
        }
        private short year = new Int16();

        public short Year
        {
            get { return this.year; }
            set { this.year = value; }
        }
    }

    [TypeScriptInterface]
    public class LandingNotifications
    {
        /// <summary>
        /// Every list property starts as an empty list, so callers can Add to it or enumerate it
        /// without a null check unless a setter later assigns null.
        /// </summary>
        public List<Notification> GetCentralReforecastNotifications { get; set; } = new List<Notification>();
        public List<MessageNotification> GetHighAlertMessagesNotifications { get; set; } = new List<MessageNotification>();
        /// <summary>
        /// The two non-list members have no initialiser and so default to false and 0.
        /// </summary>
        public bool GetTargetNotification { get; set; }
        public List<Notification> GetOutstandingExceptionNotifications { get; set; } = new List<Notification>();
        public int GetPublishedCommunicationCount { get; set; }
        public List<PublishReportNotifcation> GetPublishedReportsInfoForNotifications { get; set; } = new List<PublishReportNotifcation>();
        public List<TimeOffRequestNotification> GetPendingTimeOffRequestsStores { get; set; } = new List<TimeOffRequestNotification>();
        public List<Notification> GetPendingShiftExchangesNotifications { get; set; } = new List<Notification>();
        public List<CommunicationDocumentListItem> GetCommunicationNotificationForApprovers { get; set; } = new List<CommunicationDocumentListItem>();
        public List<DiscussionBoardListItem> GetDiscussionBoardNotifications { get; set; } = new List<DiscussionBoardListItem>();
        public List<StringNumber> GetStoreSurveyNotifications { get; set; } = new List<StringNumber>();
        public List<StringNumber> GetEventPostMortemNotifications { get; set; } = new List<StringNumber>();
        public List<DiscussionBoardActivityNotification> GetDiscussionBoardActivityNotification { get; set; } = new List<DiscussionBoardActivityNotification>();
    }

    /// <summary>
    /// With no access modifier SelectOption is internal, and it exposes public fields instead of
    /// properties, unlike the other classes here.
    /// </summary>
    [TypeScriptInterface]
    class SelectOption
    {
        public int Value;
        public String Name;
    }

    [TypeScriptInterface]
    public class StringObject
    {
        public string StoreCodeName { get; set; }
        public string Data { get; set; }
    }

    [TypeScriptInterface]
    public class TimeOffRequestNotification
    {
        public int StoreID { get; set; }        
        /// <summary>
        /// Neither date is nullable, so an unset date stays at DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }                
        public DateTime EndDate { get; set; } 
    }
}
