/*
 * Pairs a payroll start date with a flag showing whether that date is already saved.
 * PayrollCalendar.AddDateToPayrollCalendar creates these objects and matches them by StartDate.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Class to hold PayrollCalendarDate
    /// </summary>
    [TypeScriptInterface]
    public class PayrollCalendarDate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PayrollCalendarDate()
        {
            // A default instance starts at DateTime.MaxValue, the latest value DateTime can hold,
            // so it sorts after every ordinary date. It does not equal any ordinary date in the
            // calendar's equality lookup.
            this.startDate = DateTime.MaxValue;
            this.isAlreadySaved = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="isAlreadySaved"></param>
        public PayrollCalendarDate(DateTime startDate, bool isAlreadySaved)
        {
            this.startDate = startDate;
            this.isAlreadySaved = isAlreadySaved;
        }

        private DateTime startDate;
        /// <summary>
        /// StartDate
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                this.startDate = value;
            }
        }

        private bool isAlreadySaved;
        /// <summary>
        /// IsAlreadySaved
        /// </summary>
        public bool IsAlreadySaved
        {
            get
            {
                return this.isAlreadySaved;
            }
            set
            {
                this.isAlreadySaved = value;
            }
        }
    }
}
