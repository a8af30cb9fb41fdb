/*
 * Describes one scheduled shift: the day and business day, the store by name, code and ID, start
 * and end both as text and as short values, the activities and their names, a total, expected and
 * recorded punch counts, and a shift ID. The constructor sets every member, so none is left at its
 * type's default. Unknown numbers start at -1 and strings start empty.
 */
using System;
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
	public class ScheduleEvent
    {
        private DateTime date;
		private string    store;
		/// <summary>
		/// StartTime and EndTime are text and are separate from the numeric Start and End below;
		/// nothing in this class keeps the two pairs in step.
		/// </summary>
		private string    startTime;
		private string    endTime;
		private string    activities;
        private string    activityNames;
        private double    total;
        private string    storeCode; 
        private int       storeID; 
        private DateTime  businessDate;
        private short     start;
        private short     end;
        /// <summary>
        /// Both punch counts start at -1, so a count that was never filled in can be told apart
        /// from a real count of zero.
        /// </summary>
        private short     punchesExpected;
        private short     punchesRecorded;
        private int       shiftID;

        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        public string Store
        {
            get { return this.store; }
            set { this.store = value; }
        }

        public string StartTime
        {
            get { return this.startTime; }
            set { this.startTime = value; }
        }

        public string EndTime
        {
            get { return this.endTime; }
            set { this.endTime = value; }
        }

        public string Activities
        {
            get { return this.activities; }
            set { this.activities = value; }
        }

        public string ActivityNames
        {
            get { return this.activityNames; }
            set { this.activityNames = value; }
        }

        public double Total
        {
            get { return this.total; }
            set { this.total = value; }
        }

        public string StoreCode
        {
            get { return this.storeCode; }
            set { this.storeCode = value; }
        }

        public int StoreID
        {
            get { return this.storeID; }
            set { this.storeID = value; }
        }

        public DateTime BusinessDate
        {
            get { return this.businessDate; }
            set { this.businessDate = value; }
        }

        public short Start
        {
            get { return this.start; }
            set { this.start = value; }
        }

        public short End
        {
            get { return this.end; }
            set { this.end = value; }
        }

        public short PunchesExpected
        {
            get { return this.punchesExpected; }
            set { this.punchesExpected = value; }
        }

        public short PunchesRecorded
        {
            get { return this.punchesRecorded; }
            set { this.punchesRecorded = value; }
        }

        public int ShiftID
        {
            get { return this.shiftID; }
            set { this.shiftID = value; }
        }
        public ScheduleEvent()
        {
            // Date and BusinessDate both take DateTime.Today, the local date at midnight when the
            // instance is built, so two events made on different days start with different dates.
            this.date            = DateTime.Today;
            this.store           = "";
            // A fresh event shows 00:00 to 23:59 as text while Start and End hold -1, so code
            // reading one pair cannot assume the other pair was set.
            this.startTime       = "00:00";
            this.endTime         = "23:59";
            this.activities      = "";
            this.activityNames   = "";
            this.total           = 0;
            this.storeCode       = "";
            // -1 marks the store ID, numeric times, punch counts and shift as not yet known, while
            // the strings start empty rather than null.
            this.storeID         = -1;
            this.businessDate    = DateTime.Today;
            this.start           = -1;
            this.end             = -1;
            this.punchesExpected = -1;
            this.punchesRecorded = -1;
            this.shiftID         = -1;
        }
	}
}
