/*
 * Holds one store's hours for a specific date: store code, date, weekday, opening and closing
 * values, and the closed, default, holiday and time-off flags. Unlike CommonStoreHours, every
 * member is non-nullable, so the constructor fills in defaults: the current local date, Sunday, -1
 * for opening and closing, and false for each flag. Date and DayOfWeek are set independently, and
 * nothing in the class keeps them matching. The class has no TypeScriptInterface attribute.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Class to hold simple store hours
    /// </summary>
    public class StoreHoursSimple
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StoreHoursSimple()
        {
            storeCode = null;
            // DateTime.Now.Date is the local machine's date at midnight, read at construction. Two
            // instances built on either side of midnight therefore get different dates.
            date = DateTime.Now.Date;
            // Sunday is a fixed value, not derived from date, so a default instance can show a
            // date that falls on another weekday.
            dayOfWeek = DayOfWeek.Sunday;
            // A short cannot hold null, so -1 is used instead, and code that reads opening or
            // closing must test for -1.
            opening = -1;
            closing = -1;
            isClosed = false;
            isDefault = false;
            isHoliday = false;
            timeOffNotAllowed = false;
        }

        private string storeCode;
        /// <summary>
        /// StoreCode
        /// </summary>
        public string StoreCode
        {
            get
            {
                return storeCode;
            }
            set
            {
                storeCode = value;
            }
        }

        private DateTime date;
        /// <summary>
        /// Date
        /// </summary>
        public DateTime Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }

        private DayOfWeek dayOfWeek;
        /// <summary>
        /// DayOfWeek
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get
            {
                return dayOfWeek;
            }
            set
            {
                dayOfWeek = value;
            }
        }

        private short opening;
        /// <summary>
        /// Opening
        /// </summary>
        public short Opening
        {
            get
            {
                return opening;
            }
            set
            {
                // The comparison only skips writing an identical value; either way the field ends
                // up equal to value.
                if (opening != value)
                    opening = value;
            }
        }

        private short closing;
        /// <summary>
        /// Closing
        /// </summary>
        public short Closing
        {
            get
            {
                return closing;
            }
            set
            {
                if (closing != value)
                    closing = value;
            }
        }

        private bool isClosed;
        /// <summary>
        /// IsClosed
        /// </summary>
        public bool IsClosed
        {
            get
            {
                return isClosed;
            }
            set
            {
                if (isClosed != value)
                    isClosed = value;
            }
        }

        private bool isDefault;
        /// <summary>
        /// IsDefault
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                isDefault = value;
            }
        }

        private bool isHoliday;
        /// <summary>
        /// IsHoliday
        /// </summary>
        public bool IsHoliday
        {
            get
            {
                return isHoliday;
            }
            set
            {
                if (isHoliday != value)
                    isHoliday = value;
            }
        }

        private bool timeOffNotAllowed;
        /// <summary>
        /// TimeOffNotAllowed
        /// </summary>
        public bool TimeOffNotAllowed
        {
            get
            {
                return timeOffNotAllowed;
            }
            set
            {
                if (this.timeOffNotAllowed != value)
                {
                    this.timeOffNotAllowed = value;
                }
            }
        }
    }
}
