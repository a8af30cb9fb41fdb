/*
 * Links an employee to a store for a span from a start date to an end date, with a key-holder
 * flag, stored in private fields behind plain get/set properties. No check ties EndDate to
 * StartDate, so callers must keep the range in order themselves.
 */
using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class BorrowedPeriod
    {
        private int storeID;
        private int employeeID;
        private DateTime startDate;
        private DateTime endDate;
        private bool isKeyHolder;

        /// <summary>
        /// Leaves every field at its CLR default, so StoreID and EmployeeID read 0 and both dates
        /// read DateTime.MinValue, unlike classes here that use -1 for unset IDs.
        /// </summary>
        public BorrowedPeriod()
        {
        }

        /// <summary>
        /// Stores the arguments as given, in the order store, employee, start, end, key-holder
        /// flag.
        /// </summary>
        public BorrowedPeriod(int storeID, int employeeID, DateTime startDate, DateTime endDate, bool isKeyHolder)
        {
            this.storeID = storeID;
            this.employeeID = employeeID;
            this.startDate = startDate;
            this.endDate = endDate;
            this.isKeyHolder = isKeyHolder;
        }

        #region Public properties
        public int StoreID
        {
            get
            {
                return this.storeID;
            }

            set
            {
                this.storeID = value;
            }
        }

        public int EmployeeID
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

        public DateTime EndDate
        {
            get
            {
                return this.endDate;
            }

            set
            {
                this.endDate = value;
            }
        }

        public bool IsKeyHolder
        {
            get
            {
                return this.isKeyHolder;
            }

            set
            {
                this.isKeyHolder = value;
            }
        }
        #endregion
    }
}
