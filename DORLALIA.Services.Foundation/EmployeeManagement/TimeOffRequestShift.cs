/*
 * Describes one day of an employee's time-off request: the date, a request type code, optional
 * start and end times, whether it has been applied to the schedule, and a units type code. It is
 * exported to TypeScript via T4TS. StartTime and EndTime are nullable shorts that the constructor
 * leaves null. The class does not check that an end time comes after a start time, or that both
 * are set together.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class TimeOffRequestShift : object
    {

        #region Member Variables
        /// <summary>
        /// Stays -1 until an ID is assigned.
        /// </summary>
        private int timeOffRequestDayID;
        private int employeeID;
        private System.DateTime date;
        /// <summary>
        /// A byte code from 0 to 255, with 0 as the constructor default.
        /// </summary>
        private byte requestType;
        /// <summary>
        /// Nullable short: null means no time was given. Nothing limits a set value to a range.
        /// </summary>
        private Nullable<short> startTime;
        private Nullable<short> endTime;
        /// <summary>
        /// Starts false, so a new request day counts as not yet applied until a caller sets it.
        /// </summary>
        private bool appliedToSchedule;
        private int unitsType;
        #endregion

        #region Constructors
        public TimeOffRequestShift() : base()
        {
            this.timeOffRequestDayID = -1;
            this.employeeID = -1;
            // MinValue marks the date as unset; the other time-off types use the same sentinel.
            this.date = System.DateTime.MinValue;
            this.requestType = 0;
            this.startTime = null;
            this.endTime = null;
            this.appliedToSchedule = false;
            this.unitsType = 0;
        }
        #endregion

        #region Properties
        public int TimeOffRequestDayID
        {
            get
            {
                return timeOffRequestDayID;
            }
            set
            {
                timeOffRequestDayID = value;
            }
        }

        public int EmployeeID
        {
            get
            {
                return employeeID;
            }
            set
            {
                employeeID = value;
            }
        }

        public System.DateTime Date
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

        public byte RequestType
        {
            get
            {
                return requestType;
            }
            set
            {
                requestType = value;
            }
        }

        public Nullable<short> StartTime
        {
            get
            {
                return startTime;
            }
            set
            {
                startTime = value;
            }
        }

        public Nullable<short> EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                endTime = value;
            }
        }

        public bool AppliedToSchedule
        {
            get
            {
                return appliedToSchedule;
            }
            set
            {
                appliedToSchedule = value;
            }
        }

        public int UnitsType
        {
            get
            {
                return unitsType;
            }
            set
            {
                unitsType = value;
            }
        }
        #endregion
    }
}
