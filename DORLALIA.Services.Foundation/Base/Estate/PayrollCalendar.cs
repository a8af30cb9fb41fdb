/*
 * Holds a payroll calendar with an ID, a description and a list of start dates, and provides one
 * method that adds a date to that list or updates it. Both constructors create an empty list, so
 * AddDateToPayrollCalendar works on a new instance. The public setter can replace the list with
 * any value, including null, and a null list makes the method throw.
 */
using System;
using System.Collections.Generic;
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold PayrollCalendar
	/// </summary>
	[TypeScriptInterface]
	public class PayrollCalendar
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PayrollCalendar()
		{
			payrollCalendarID = 0;
			description = null;
            payrollCalendarDates = new List<PayrollCalendarDate>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PayrollCalendar(short payrollCalendarID, string description)
		{
			this.payrollCalendarID = payrollCalendarID;
			this.description = description;
            payrollCalendarDates = new List<PayrollCalendarDate>();
		}

		private short payrollCalendarID;
		/// <summary>
		/// PayrollCalendarID
		/// </summary>
		public short PayrollCalendarID
		{
			get
			{
				return payrollCalendarID;
			}
			set
			{
				payrollCalendarID = value;
			}
		}

		private string description;
		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

        private List<PayrollCalendarDate> payrollCalendarDates;
        /// <summary>
        /// PayrollCalendarDates
        /// </summary>
        public List<PayrollCalendarDate> PayrollCalendarDates
        {
            get
            {
                return payrollCalendarDates;
            }
            set
            {
                payrollCalendarDates = value;
            }
        }

        /// <summary>
        /// Method to add a date to the payroll calendar date list
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="isAlreadySaved"></param>
        public void AddDateToPayrollCalendar(DateTime startDate, bool isAlreadySaved)
        {
            // Looks for an entry whose StartDate equals startDate. DateTime == compares ticks and
            // ignores Kind, so the time of day must match as well. On a match the saved flag is
            // overwritten and the loop stops; otherwise a new entry is appended. For example,
            // adding date D as unsaved and then D as saved leaves a single entry for D, marked
            // saved.
            bool dateExists = false;
            foreach (PayrollCalendarDate date in this.payrollCalendarDates)
            {
                if (date.StartDate == startDate)
                {
                    date.IsAlreadySaved = isAlreadySaved;
                    dateExists = true;
                    break;
                }
            }

            if (!dateExists)
                this.payrollCalendarDates.Add(new PayrollCalendarDate(startDate, isAlreadySaved));
        }
	}
}
