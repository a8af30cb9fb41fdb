/*
 * Wraps a Notifications record for display: the constructor copies its identifiers and dates into
 * properties, then picks localized message text by notification type from
 * App.Singleton.LanguageStrings. Each property setter stores its value and then raises
 * PropertyChanged with that property's name, so listeners hear of every later assignment. The
 * message text is built once, at construction; changing Date, Week or NotificationType afterwards
 * does not rebuild Notification. Types with no matching case, time-off states outside the three
 * handled ones, and an unmatched fiscal week all leave Notification null.
 */
using System;
using System.Linq;
using ESS.services.Classes;
using System.ComponentModel;
using DORLALIA.Services.Foundation.Common;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace ESSMobile.Components.Notification.Classes
{
    /// <summary>
    /// Holds one notification's data in properties whose setters all report changes; the text meant
    /// for the user is kept in Notification.
    /// </summary>
    public class ESSNotification
    {
        /// <summary>
        /// Raised by OnPropertyChanged after each property assignment; it stays null until a
        /// handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private int notificationID;
        public int NotificationID
        {
            get { return notificationID; }
            set { notificationID = value; OnPropertyChanged("NotificationID"); }
        }

        private string postedBy;
        public string PostedBy
        {
            get { return postedBy; }
            set { postedBy = value; OnPropertyChanged("PostedBy"); }
        }

        private string datePosted;
        public string DatePosted
        {
            get { return datePosted; }
            set { datePosted = value; OnPropertyChanged("DatePosted"); }
        }

        private string notification;
        public string Notification
        {
            get { return notification; }
            set { notification = value; OnPropertyChanged("Notification"); }
        }

        private NotificationTypes notificationType;
        public NotificationTypes NotificationType
        {
            get { return notificationType; }
            set { notificationType = value; OnPropertyChanged("NotificationType"); }
        }

        private int employeeID;
        public int EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; OnPropertyChanged("EmployeeID"); }
        }

        private int week;
        public int Week
        {
            get { return week; }
            set { week = value; OnPropertyChanged("Week"); }
        }

        private DateTime date;
        public DateTime Date
        {
            get { return date; }
            set { date = value; OnPropertyChanged("Date"); }
        }

        /// <summary>
        /// Set by the constructor only for Schedule notifications, from the source's
        /// ExpirationDate; for every other type it keeps default(DateTime).
        /// </summary>
        private DateTime firstDayOfWeek;
        public DateTime FirstDayOfWeek
        {
            get { return firstDayOfWeek; }
            set { firstDayOfWeek = value; OnPropertyChanged("FirstDayOfWeek"); }
        }

        /// <summary>
        /// No code here assigns ExpiryDate, so it keeps default(DateTime) unless a caller sets it.
        /// </summary>
        private DateTime expiryDate;
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; OnPropertyChanged("ExpiryDate"); }
        }

        private short shiftStart;
        public short ShiftStart
        {
            get { return shiftStart; }
            set { shiftStart = value; OnPropertyChanged("ShiftStart"); }
        }

        private long tareconciliationID;
        public long TAReconciliationID
        {
            get { return tareconciliationID; }
            set { tareconciliationID = value; OnPropertyChanged("TAReconciliationID"); }
        }

        private int year;
        public int Year
        {
            get { return year; }
            set { year = value; OnPropertyChanged("Year"); }
        }

        /// <summary>
        /// Copies the source values through the property setters first, then chooses the message
        /// text; no handler can be attached yet, so the change events raised here reach no
        /// listener.
        /// </summary>
        public ESSNotification(Notifications notification)
        {
            NotificationID = notification.NotificationID;
            PostedBy = notification.PostedBy;
            // In this custom format "hh" is the 12-hour clock and "tt" the current culture's AM/PM
            // designator, and "/" becomes the culture's date separator; a time of 14:05 prints as
            // "02:05 PM" under an English culture.
            DatePosted = notification.DatePosted.ToString("yyyy/MM/dd hh:mm tt", System.Globalization.CultureInfo.CurrentCulture);
            NotificationType = notification.NotificationType;
            EmployeeID = notification.EmployeeID;
            Week = notification.Week;
            Date = notification.Date;
            ShiftStart = notification.ShiftStart;
            TAReconciliationID = notification.TAReconciliationID;
            year = notification.year;

            // Each case sets Notification from a language string; most pass the notification's
            // Date, in the current culture's short date pattern, as argument {0}.
            switch (notification.NotificationType)
            {
                case NotificationTypes.Schedule:
                    // Joins the formatted schedule text, a space, the store label, a space and the
                    // store code name; week 12 at a store named Main gives the week-12 schedule
                    // text followed by the store label and "Main".
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_SchedulePostedNotification, notification.Week.ToString()) + " " + App.Singleton.LanguageStrings.All_Store + " " + notification.StoreCodeName;
                    FirstDayOfWeek = notification.ExpirationDate;
                    break;
                case NotificationTypes.TAReconciliation:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_TimeCardCorrectionRequiredNotification, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.TimeOffRequest:
                case NotificationTypes.TimeOffRequestETO:
                    // State is an int, so each enum value is converted with Convert.ToInt32 before
                    // comparing; a state matching none of Approved, Modify or Denied leaves
                    // Notification null.
                    if (notification.State == Convert.ToInt32(TimeOffRequestStates.Approved))
                        Notification = string.Format(App.Singleton.LanguageStrings.ESS_TimeOffRequestApprovedNotification, notification.Date.ToShortDateString());
                    else if (notification.State == Convert.ToInt32(TimeOffRequestStates.Modify))
                        Notification = string.Format(App.Singleton.LanguageStrings.ESS_TimeOffRequestModifiedNotification, notification.Date.ToShortDateString());
                    else if (notification.State == Convert.ToInt32(TimeOffRequestStates.Denied))
                        Notification = string.Format(App.Singleton.LanguageStrings.ESS_TimeOffRequestNotificationDenied, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.AvailableShift:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_YouHaveNewAvailableShift, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.ShiftExchangeRequest:
                    // The shift exchange messages use the language string as it stands, with no
                    // date argument.
                    Notification = App.Singleton.LanguageStrings.ESS_YouHavePendingShiftExchange;
                    break;
                case NotificationTypes.AvailableShiftReply:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_YourPostedShiftHasBeenApproved, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.AvailableShiftRejection:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_YourPostedShiftHasBeenDenied, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.ShiftExchangeReply:
                    Notification = App.Singleton.LanguageStrings.ESS_YourShiftExchangeHasBeenApproved;
                    break;
                case NotificationTypes.ShiftExchangeRejection:
                    Notification = App.Singleton.LanguageStrings.ESS_YourShiftExchangeHasBeenDenied;
                    break;
                case NotificationTypes.ShiftExchangeSuggestion:
                    Notification = App.Singleton.LanguageStrings.ESS_YourShiftExchangeHasBeenRejected;
                    break;
                case NotificationTypes.ShiftExchangeCanceled:
                    Notification = App.Singleton.LanguageStrings.ESS_YourShiftExchangeHasBeenCanceled;
                    break;
                case NotificationTypes.AvailableShiftReplyAccepted:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_ThePostedShiftYouAcceptedHasBeenApproved, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.AvailableShiftReplyRejected:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_ThePostedShiftYouAcceptedHasBeenDenied, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.ShiftChange:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_ShiftChangeNotification, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.Schedules:
                    // Joins the ESS_New string and the AtAGlance_Message string with a single
                    // space.
                    Notification = App.Singleton.LanguageStrings.ESS_New + " " + App.Singleton.LanguageStrings.AtAGlance_Message;
                    break;
                case NotificationTypes.AvailableShiftMultiple:
                    Notification = string.Format(App.Singleton.LanguageStrings.ESS_YouHaveAvailableShifts, notification.Date.ToShortDateString());
                    break;
                case NotificationTypes.AvailableShiftForWeek:
                    // Finds the first fiscal week whose Year and Week both equal the source's year
                    // and Week; this local variable hides the week field everywhere in the switch
                    // block.
                    var week = App.Singleton.FiscalWeeksForScheduler.FirstOrDefault(x => (x.Year == notification.year && x.Week == notification.Week));
                    // When no fiscal week matches, no fallback text is set and Notification stays
                    // null.
                    if (week != null)
                    {
                        // Fills {0} with the week's starting date and {1} with its ending date,
                        // both in short date format.
                        Notification = string.Format(App.Singleton.LanguageStrings.ESS_YouHaveAvailableShiftsForWeek, week.WeekStartingDate.ToShortDateString(), week.WeekEndingDate.ToShortDateString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Every setter calls this with its property's name as a string literal, so renaming a
        /// property means changing that literal as well, or listeners will get the old name.
        /// </summary>
        protected virtual void OnPropertyChanged(string prop)
        {
            // Does nothing when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
