/*
 * Records one activity on a time card: the store and date, the activity type, a start and end
 * slot, flags for paid, present, in TA and in payroll, and a name and code. The constructor marks
 * the store and activity type unknown with -1 and the date with DateTime.MinValue, and it leaves
 * every flag false and both strings null.
 */
using System;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace ESS.services.Classes
{
    public class TimeCardActivity
    {
        private int       storeID;
        private DateTime  date;
        private int       activityTypeID;
        /// <summary>
        /// Slots are short values. A new instance has both at 0, so its start equals its end until
        /// a caller sets them.
        /// </summary>
        private short     startSlot;
        private short     endSlot;
        private bool      isPaid;
        private bool      isPresent;
        /// <summary>
        /// The four flags are independent booleans; nothing here stops IsInPayroll from being true
        /// while IsPaid is false, for example.
        /// </summary>
        private bool      isInTA;
        private bool      isInPayroll;
        private string    activityName;
        private string    code;

        public int StoreID
        {
            get { return this.storeID; }
            set { this.storeID = value; }
        }

        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        public int ActivityTypeID
        {
            get { return this.activityTypeID; }
            set { this.activityTypeID = value; }
        }

        public short StartSlot
        {
            get { return this.startSlot; }
            set { this.startSlot = value; }
        }

        public short EndSlot
        {
            get { return this.endSlot; }
            set { this.endSlot = value; }
        }

        public bool IsPaid
        {
            get { return this.isPaid; }
            set { this.isPaid = value; }
        }

        public bool IsPresent
        {
            get { return this.isPresent; }
            set { this.isPresent = value; }
        }

        public bool IsInTA
        {
            get { return this.isInTA; }
            set { this.isInTA = value; }
        }

        public bool IsInPayroll
        {
            get { return this.isInPayroll; }
            set { this.isInPayroll = value; }
        }

        public string ActivityName
        {
            get { return this.activityName; }
            set { this.activityName = value; }
        }

        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        public TimeCardActivity()
        {
            this.storeID       = -1;
            // An unset date equals DateTime.MinValue, unlike ScheduleEvent, which starts at today,
            // so comparing with MinValue shows a date still at its default.
            this.date          = DateTime.MinValue;
            this.activityTypeID = -1;
            this.startSlot     = 0;
            this.endSlot       = 0;
            this.isPaid        = false;
            this.isPresent     = false;
            this.isInTA        = false;
            this.isInPayroll   = false;
            this.activityName  = null;
            this.code          = null;
        }
    }
}
