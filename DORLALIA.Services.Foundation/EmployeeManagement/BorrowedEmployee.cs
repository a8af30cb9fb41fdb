/*
 * Records an employee lent to a store for a span from StartDate to EndDate, and exports its shape
 * to TypeScript through T4TS. The default constructor marks all three IDs unset with -1 and starts
 * both dates at today. The copy constructor builds an independent object with the same five
 * values; they are all value types, so editing the copy leaves the source untouched.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class BorrowedEmployee
    {
        #region Constructors
        public BorrowedEmployee()
        {
            this.borrowedEmployeeID = -1;
            this.storeID = -1;
            this.employeeID = -1;
            // DateTime.Today has its time part zeroed and is read at construction, so instances
            // built on either side of midnight get different dates.
            this.startDate = System.DateTime.Today;
            this.endDate = System.DateTime.Today;
        }

        public BorrowedEmployee(BorrowedEmployee borrowedEmployee)
        {
            // A null argument throws NullReferenceException here, before any field is copied.
            this.borrowedEmployeeID = borrowedEmployee.BorrowedEmployeeID;
            this.storeID = borrowedEmployee.StoreID;
            this.employeeID = borrowedEmployee.EmployeeID;
            this.startDate = borrowedEmployee.StartDate;
            this.endDate = borrowedEmployee.endDate;
        }
        #endregion

        int borrowedEmployeeID;
        int storeID;
        int employeeID;
        DateTime startDate;
        DateTime endDate;

        #region Properties
        public int BorrowedEmployeeID
        {
            get { return borrowedEmployeeID; }
            set { borrowedEmployeeID = value; }
        }

        public int StoreID
        {
            get { return storeID; }
            set { storeID = value; }
        }

        public int EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        #endregion
    }
}
