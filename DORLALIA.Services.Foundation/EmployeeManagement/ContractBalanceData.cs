/*
 * Holds one employee's contracted hours per month next to the hours counted so far, both as
 * doubles, so a caller can compare or subtract them: 160 monthly against 120 current leaves 40.
 */
namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class ContractBalanceData
    {
        private int employeeID;
        private double monthlyHours;
        private double currentHours;

        /// <summary>
        /// Starts with EmployeeID -1 as the "no employee" value and both hour totals at 0.
        /// </summary>
        public ContractBalanceData()
        {
            this.employeeID = -1;
            this.monthlyHours = 0;
            this.currentHours = 0;
        }

        #region Public properties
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

        public double MonthlyHours
        {
            get
            {
                return this.monthlyHours;
            }

            set
            {
                this.monthlyHours = value;
            }
        }

        public double CurrentHours
        {
            get
            {
                return this.currentHours;
            }

            set
            {
                this.currentHours = value;
            }
        }
        #endregion
    }
}
