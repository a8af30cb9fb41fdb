/*
 * Holds the time and pay figures for one activity slot on one date. The figures come as regular,
 * overtime, premium and holiday minutes and wages. The date is given both as a local date and as a
 * UTC date, and the record is optionally tied to a department and an employee. Each property reads
 * and writes its own field with no checks. Nothing links minutes to wages or the local date to the
 * UTC date, so whoever fills a record must keep them consistent. The parameterless constructor
 * fills -1 IDs and slot, DateTime.MinValue dates and zero amounts to mark a record as not yet
 * populated.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
	public class ActivityData : Object
	{
		#region Member Variables 
		/// <summary>
		/// Stays -1 until a caller assigns a real activity through ActivityID.
		/// </summary>
		private int activityID;
		private DateTime localDate;
		private DateTime uTCDate;
		/// <summary>
		/// Defaults to -1, so a fresh instance refers to no slot. The setter accepts any short,
		/// negative values included.
		/// </summary>
		private short slot;
		/// <summary>
		/// Minute counts are shorts, capped at 32767 minutes, about 546 hours. Adding two shorts
		/// yields an int, so storing a sum back into one of these fields needs a cast, which wraps
		/// past that cap.
		/// </summary>
		private short minutes;
		/// <summary>
		/// Wages are doubles, so totals built from many records can carry binary rounding error:
		/// for example, 0.1 + 0.2 gives 0.30000000000000004.
		/// </summary>
		private double wages;
        /// <summary>
        /// Set to true in the constructor, so a record counts as inside open hours unless a caller
        /// clears the flag.
        /// </summary>
        private bool isWithinOpenHours;
        private short overtimeMinutes;
        private double overtimeWages;
        private short premiumMinutes;
        private double premiumWages;
        private short holidayMinutes;
        private double holidayWages;
        /// <summary>
        /// Nullable, so a record can belong to no department or no employee; both start as null.
        /// </summary>
        private Nullable<int> departmentID;
        private Nullable<int> employeeID;
		#endregion //Member Variables

		#region Constructors
		public ActivityData() : base()
		{
            this.activityID = -1;
            // MinValue for both dates marks them unset. Nothing keeps LocalDate and UTCDate in
            // step, so a caller that sets one must set the other.
            this.localDate = System.DateTime.MinValue;
			this.uTCDate = DateTime.MinValue;
            this.slot = -1;
            this.minutes = 0;
            this.wages = 0;
            this.overtimeMinutes = 0;
            this.overtimeWages = 0;
            this.isWithinOpenHours = true;
            this.overtimeMinutes = 0;
            this.overtimeWages = 0;
            this.premiumMinutes = 0;
            this.premiumWages = 0;
            this.holidayMinutes = 0;
            this.holidayWages = 0;
            this.departmentID = null;
            this.employeeID = null;
		}
		#endregion //Constructors

		#region Properties
		public int ActivityID
		{
			get
			{
				return this.activityID;
			}
			set
			{
				this.activityID = value;
			}
		}

        /// <summary>
        /// Date in TimezoneoffsetMinutes  + '00:00:00'
        /// </summary>
        public DateTime LocalDate
        {
            get
            {
                return this.localDate;
            }
            set
            {
                this.localDate = value;
            }
        }

        /// <summary>
        /// Date in Universal Time hours + '00:00:00'
        /// </summary>
        public DateTime UTCDate
		{
			get
			{
				return this.uTCDate;
			}
			set
			{
				this.uTCDate = value;
			}
		}

		public short Slot
		{
			get
			{
				return this.slot;
			}
			set
			{
				this.slot = value;
			}
		}

		public short Minutes
		{
			get
			{
				return this.minutes;
			}
			set
			{
				this.minutes = value;
			}
		}

		public double Wages
		{
			get
			{
				return this.wages;
			}
			set
			{
				this.wages = value;
			}
		}

        public bool IsWithinOpenHours
        {
            get
            {
                return this.isWithinOpenHours;
            }
            set
            {
                this.isWithinOpenHours = value;
            }
        }

        public short OvertimeMinutes
        {
            get
            {
                return this.overtimeMinutes;
            }
            set
            {
                this.overtimeMinutes = value;
            }
        }

        public double OvertimeWages
        {
            get
            {
                return this.overtimeWages;
            }
            set
            {
                this.overtimeWages = value;
            }
        }

        public short PremiumMinutes
        {
            get
            {
                return this.premiumMinutes;
            }
            set
            {
                this.premiumMinutes = value;
            }
        }

        public double PremiumWages
        {
            get
            {
                return this.premiumWages;
            }
            set
            {
                this.premiumWages = value;
            }
        }

        public short HolidayMinutes
        {
            get
            {
                return this.holidayMinutes;
            }
            set
            {
                this.holidayMinutes = value;
            }
        }

        public double HolidayWages
        {
            get
            {
                return this.holidayWages;
            }
            set
            {
                this.holidayWages = value;
            }
        }

        public Nullable<int> DepartmentID
        {
            get
            {
                return this.departmentID;
            }
            set
            {
                this.departmentID = value;
            }
        }

        public Nullable<int> EmployeeID
        {
            get
            {
                return this.employeeID;
            }
            set
            {
                this.employeeID = value;
            }
        }
		#endregion //Properties
	}
}
