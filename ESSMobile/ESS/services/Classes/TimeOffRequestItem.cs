/*
 * Holds one time-off request, and the same type serves as each entry of its Days list, so a
 * request and its ranges share one shape. A new instance has an unknown employee and store (-1),
 * dates from DateTime.MinValue to DateTime.MaxValue, times from 0 to 1440, request type 0 and an
 * empty Days list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
    /// <summary>
    /// Time off request items are used to store the information of a request, including all the ranges that need to be 
    /// requested in the Days list.
    /// </summary>
    public class TimeOffRequestItem
    {
        private int                         employeeID;
        private int                         storeID;
        private DateTime                    fromDate;
        private DateTime                    toDate;
        private short                       startTime;
        private short                       endTime;
        private byte                        requestType;
        private string                      notes;
        /// <summary>
        /// Each item in Days is itself a TimeOffRequestItem with its own Days list, so nesting has
        /// no fixed depth; every constructor call allocates one more empty list.
        /// </summary>
        private List<TimeOffRequestItem>    days;

        public int EmployeeID
        {
            get { return this.employeeID;  }
            set { this.employeeID = value; }
        }

        public int StoreID
        {
            get { return this.storeID;  }
            set { this.storeID = value; }
        }

        public DateTime FromDate
        {
            get { return this.fromDate;  }
            set { this.fromDate = value; }
        }

        public DateTime ToDate
        {
            get { return this.toDate;  }
            set { this.toDate = value; }
        }

        public short StartTime
        {
            get { return this.startTime;  }
            set { this.startTime = value; }
        }

        public short EndTime
        {
            get { return this.endTime;  }
            set { this.endTime = value; }
        }

        public byte RequestType
        {
            get { return this.requestType;  }
            set { this.requestType = value; }
        }

        public string Notes
        {
            get { return this.notes;  }
            set { this.notes = value; }
        }

        /// <summary>
        /// The setter accepts any list, null included, so Days is sure to be non-null only on a
        /// freshly built instance.
        /// </summary>
        public List<TimeOffRequestItem> Days
        {
            get { return this.days;  }
            set { this.days = value; }
        }

        /// <summary>
        /// The constructor sets neither State nor UnitsType, so State holds the enum's zero value
        /// and UnitsType holds 0.
        /// </summary>
        public TimeOffRequestStates State { get; set; }

        public int UnitsType { get; set; }

        public TimeOffRequestItem()
        {
            this.employeeID   = -1;
            this.storeID      = -1;
            this.fromDate     = DateTime.MinValue;
            // With FromDate at the minimum and ToDate at the maximum, a new request spans every
            // representable date until both are set.
            this.toDate       = DateTime.MaxValue;
            this.startTime    = 0;
            this.endTime      = 1440;
            this.requestType  = 0;
            this.notes        = null;
            this.days         = new List<TimeOffRequestItem>();
        }
    }
}
