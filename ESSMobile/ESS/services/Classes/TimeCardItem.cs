/*
 * Models a day's time card: scheduled, clocked and accepted start and end values, minute totals
 * per pay category, meal penalty and waiver flags, and acknowledgement data. Each property reads
 * and writes its private field with no checks or derived values, so totals, summaries and flags
 * agree only if the caller sets them together. Breaks and Absents hold nested TimeCardItem
 * instances, each with its own pair of lists. The constructor gives the IDs -1, leaves optional
 * values null and sets the minute totals to 0.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
    /// <summary>
    /// One reconciled time card for a day. Breaks and absents reuse this same type as sub-entries.
    /// </summary>
    public class TimeCardItem
    { 
        /// <summary>
        /// A long, matching Notifications.TAReconciliationID, so values can be copied between the
        /// two without a cast.
        /// </summary>
        private long                taReconciliationID;
        private int                 storeID;
        private string              storeCode;
        private int                 employeeID;
        /// <summary>
        /// The field keeps any time of day it is given. Comparing two cards' dates with == can
        /// therefore fail for the same day unless both were set from a midnight value.
        /// </summary>
        private DateTime            date;
        /// <summary>
        /// These fields are nullable, so null means no schedule, clock punch or shift, which
        /// differs from a value of 0.
        /// </summary>
        private Nullable<byte>      shiftID;
        private Nullable<short>     scheduledStart;
        private Nullable<short>     scheduledEnd;
        /// <summary>
        /// Arithmetic on these uses lifted operators. ClockEnd - ClockStart is null if either side
        /// is null, and a comparison such as ClockStart &lt; ScheduledStart is false, not an
        /// exception, when either side is null.
        /// </summary>
        private Nullable<short>     clockStart;
        private Nullable<short>     clockEnd;
        /// <summary>
        /// The accepted times cannot be null and default to 0, so a 0 here does not mean a time was
        /// recorded.
        /// </summary>
        private short               acceptedStart;
        /// <summary>
        /// AcceptedEnd - AcceptedStart on two shorts is computed as an int, so the result needs a
        /// cast before it can be stored back into a short.
        /// </summary>
        private short               acceptedEnd;
        /// <summary>
        /// A single string with no parsing here. Its format is set by whatever code fills it.
        /// </summary>
        private string              additionalClocks;
        /// <summary>
        /// Breaks and absents start as empty lists; because the setters accept null, callers cannot
        /// assume the lists are non-null.
        /// </summary>
        private List<TimeCardItem>  breaks;
        /// <summary>
        /// Absents use the same element type as the break list, so each absent entry has every time
        /// card field and its own nested lists.
        /// </summary>
        private List<TimeCardItem>  absents;
        /// <summary>
        /// Null means the card has not been acknowledged either way, which differs from false.
        /// </summary>
        private Nullable<bool>      isAcknowledged;
        /// <summary>
        /// HoursSummary and HoursPaid are strings kept apart from the minute totals, and nothing
        /// here rebuilds them when a minute value changes.
        /// </summary>
        private string              hoursSummary;
        private string              comment;
        private string              acceptedBy;
        private string              acknowledgementComment;
        /// <summary>
        /// Starts false and is independent of IsAcknowledged, so the two can be set in any
        /// combination.
        /// </summary>
        private bool                isAutoReconciled;
        /// <summary>
        /// The hour buckets are whole minutes and start at 0.
        /// </summary>
        private int                 regularMinutes;
        private int                 dailyOvertimeMinutes;
        private int                 weeklyOvertimeMinutes;
        private int                 holidayMinutes;
        private int                 premiumMinutes;
        private int                 vacationMinutes;
        private int                 sickMinutes;
        private int                 npPaidMinutes;
        /// <summary>
        /// Converting to hours needs a non-integer division: 510 / 60 gives 8 in int arithmetic,
        /// while 510 / 60.0 gives 8.5.
        /// </summary>
        private int                 breakMinutes;
        /// <summary>
        /// MealPenalty is a count, separate from the per-meal flags Meal1Penalty and Meal2Penalty.
        /// </summary>
        private int                 mealPenalty;
        /// <summary>
        /// Both meal flags start false. They can be true while MealPenalty stays 0, because nothing
        /// here keeps the count and the flags in step.
        /// </summary>
        private bool                meal1Penalty;
        private bool                meal2Penalty;
        /// <summary>
        /// Null means no waiver decision has been recorded.
        /// </summary>
        private Nullable<bool>      mealWaiver;
        private string              hoursPaid;

        public long TAReconciliationID
        {
            get { return this.taReconciliationID;   }
            set { this.taReconciliationID = value; }
        }

        public int StoreID
        {
            get { return this.storeID;   }
            set { this.storeID = value; }
        }

        public string StoreCode
        {
            get { return this.storeCode; }
            set { this.storeCode = value; }
        }

        public int EmployeeID
        {
            get { return this.employeeID; }
            set { this.employeeID = value; }
        }

        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        /// <summary>
        /// A byte holds 0 to 255, while ScheduleEvent.ShiftID is an int. Copying one into the other
        /// needs an explicit cast, and in an unchecked context ScheduleEvent's default of -1
        /// becomes 255 and 256 becomes 0.
        /// </summary>
        public Nullable<byte> ShiftID
        {
            get { return this.shiftID; }
            set { this.shiftID = value; }
        }

        public Nullable<short> ScheduledStart
        {
            get { return this.scheduledStart;  }
            set { this.scheduledStart = value; }
        }

        public Nullable<short> ScheduledEnd
        {
            get { return this.scheduledEnd;  }
            set { this.scheduledEnd = value; }
        }

        public Nullable<short> ClockStart
        {
            get { return this.clockStart; }
            set { this.clockStart = value; }
        }

        public Nullable<short> ClockEnd
        {
            get { return this.clockEnd; }
            set { this.clockEnd = value; }
        }

        public short AcceptedStart
        {
            get { return this.acceptedStart;  }
            set { this.acceptedStart = value; }
        }

        public short AcceptedEnd
        {
            get { return this.acceptedEnd;  }
            set { this.acceptedEnd = value; }
        }

        public string AdditionalClocks
        {
            get { return this.additionalClocks; }
            set { this.additionalClocks = value; }
        }

        /// <summary>
        /// The setter stores the given list reference as is, so the card and the caller then share
        /// one list. Assigning null makes Breaks.Count throw.
        /// </summary>
        public List<TimeCardItem> Breaks
        {
            get { return this.breaks; }
            set { this.breaks = value; }
        }

        public List<TimeCardItem> Absents
        {
            get { return this.absents; }
            set { this.absents = value; }
        }

        /// <summary>
        /// A nullable bool cannot go directly in an if, so test IsAcknowledged == true.
        /// GetValueOrDefault() would treat null the same as false.
        /// </summary>
        public Nullable<bool> IsAcknowledged
        {
            get { return this.isAcknowledged; }
            set { this.isAcknowledged = value; }
        }

        public string HoursSummary
        {
            get { return this.hoursSummary; }
            set { this.hoursSummary = value; }
        }

        public string Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        public string AcceptedBy
        {
            get { return this.acceptedBy; }
            set { this.acceptedBy = value; }
        }

        public string AcknowledgementComment
        {
            get { return this.acknowledgementComment; }
            set { this.acknowledgementComment = value; }
        }

        public bool IsAutoReconciled
        {
            get { return this.isAutoReconciled;  }
            set { this.isAutoReconciled = value; }
        }

        public int RegularMinutes
        {
            get { return this.regularMinutes;  }
            set { this.regularMinutes = value; }
        }

        public int DailyOvertimeMinutes
        {
            get { return this.dailyOvertimeMinutes;  }
            set { this.dailyOvertimeMinutes = value; }
        }

        public int WeeklyOvertimeMinutes
        {
            get { return this.weeklyOvertimeMinutes;  }
            set { this.weeklyOvertimeMinutes = value; }
        }

        public int HolidayMinutes
        {
            get { return this.holidayMinutes;  }
            set { this.holidayMinutes = value; }
        }

        public int PremiumMinutes
        {
            get { return this.premiumMinutes;  }
            set { this.premiumMinutes = value; }
        }

        public int VacationMinutes
        {
            get { return this.vacationMinutes;  }
            set { this.vacationMinutes = value; }
        }

        public int SickMinutes
        {
            get { return this.sickMinutes;  }
            set { this.sickMinutes = value; }
        }

        public int NPPaidMinutes
        {
            get { return this.npPaidMinutes;  }
            set { this.npPaidMinutes = value; }
        }

        public int BreakMinutes
        {
            get { return this.breakMinutes;  }
            set { this.breakMinutes = value; }
        }

        public int MealPenalty
        {
            get { return this.mealPenalty;  }
            set { this.mealPenalty = value; }
        }

        public bool Meal1Penalty
        {
            get { return this.meal1Penalty;  }
            set { this.meal1Penalty = value; }
        }

        public bool Meal2Penalty
        {
            get { return this.meal2Penalty;  }
            set { this.meal2Penalty = value; }
        }

        /// <summary>
        /// Follows the same three-state pattern as IsAcknowledged: true, false and null are all
        /// distinct, and MealWaiver == false is false when the value is null.
        /// </summary>
        public Nullable<bool> MealWaiver
        {
            get { return this.mealWaiver;  }
            set { this.mealWaiver = value; }
        }

        public string HoursPaid
        {
            get { return this.hoursPaid; }
            set { this.hoursPaid = value; }
        }
        /// <summary>
        /// A value of -1 marks the reconciliation, store and employee IDs as unset, and Date starts
        /// at MinValue.
        /// </summary>
        public TimeCardItem()
        {
            this.taReconciliationID   = -1;
            this.storeID              = -1;
            this.storeCode            = null;
            this.employeeID           = -1;
            this.date                 = DateTime.MinValue;
            this.shiftID              = null;
            this.scheduledStart       = null;
            this.scheduledEnd         = null;
            this.clockStart           = null;
            this.clockEnd             = null;
            // These two are set to 0 even though C# would already do so, which keeps every field
            // listed in one place.
            this.acceptedStart        = 0;
            this.acceptedEnd          = 0;
            this.additionalClocks     = null;
            // Each card allocates its own two empty lists. Nested entries do the same when they
            // are constructed, but construction does not recurse because the lists start empty.
            this.breaks               = new List<TimeCardItem>();
            this.absents              = new List<TimeCardItem>();
            this.isAcknowledged       = null;
            this.hoursSummary         = null;
            this.comment              = null;
            this.acceptedBy           = null;
            this.acknowledgementComment = null;
            this.isAutoReconciled     = false;
            this.regularMinutes       = 0;
            this.dailyOvertimeMinutes = 0;
            this.weeklyOvertimeMinutes = 0;
            this.holidayMinutes       = 0;
            this.premiumMinutes       = 0;
            this.vacationMinutes      = 0;
            this.sickMinutes          = 0;
            this.npPaidMinutes        = 0;
            this.breakMinutes         = 0;
            this.mealPenalty          = 0;
            this.meal1Penalty         = false;
            this.meal2Penalty         = false;
            // mealWaiver ends the list as null, which differs from the false given to the meal
            // penalty flags just above.
            this.mealWaiver           = null;
        }
    }
}
