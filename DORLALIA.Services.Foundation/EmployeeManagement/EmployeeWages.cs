/*
 * Carries a wage amount for one employee on one date, exported to TypeScript via T4TS. There is no
 * constructor, so fields start at the CLR defaults: 0, 0 and DateTime.MinValue.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class EmployeeWages
    {
        private DateTime date;
        private double wages;
        private int employeeID;

        public double Wages
        {
            get { return wages; }
            set { wages = value; }
        }
	
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public int EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; }
        }
    }
}
