/*
 * Summarizes one employee's time off in lieu as whole-number counts: taken, bank, balance, daily
 * overtime, weekly overtime and assigned hours. It also holds the employee's number and name, and
 * is exported to TypeScript through T4TS. Each property stores exactly what it is given. Balance
 * is a field of its own rather than something computed from Bank and Taken, so whoever fills an
 * item must set all three consistently.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class TOILSummaryItem
    {
        #region Fields (8)

        /// <summary>
        /// Kept as a string, so identifiers with leading zeros, such as 00123, keep them.
        /// </summary>
        private string employeeNumber;
        private string employeeName;
        private int taken;
        private int bank;
        /// <summary>
        /// Not recalculated anywhere in this class; if Bank is 10 and Taken is 4, Balance stays
        /// whatever was assigned, not 6.
        /// </summary>
        private int balance;
        private int dailyOvertime;
        private int weeklyOvertime;
        private int assignedHours;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Both strings start as null, not empty, so callers must null-check EmployeeNumber and
        /// EmployeeName before using them.
        /// </summary>
        public TOILSummaryItem()
            : base()
        {
            this.employeeNumber = null;
            this.employeeName = null;
            this.taken = 0;
            this.bank = 0;
            this.balance = 0;
            this.dailyOvertime = 0;
            this.weeklyOvertime = 0;
            this.assignedHours = 0;
        }
        #endregion Constructors

        #region Properties (8)

        public string EmployeeNumber
        {
            get { return this.employeeNumber; }
            set { this.employeeNumber = value; }
        }

        public string EmployeeName
        {
            get { return this.employeeName; }
            set { this.employeeName = value; }
        }

        public int Taken
        {
            get { return this.taken; }
            set { this.taken = value; }
        }

        public int Bank
        {
            get { return this.bank; }
            set { this.bank = value; }
        }

        public int Balance
        {
            get { return this.balance; }
            set { this.balance = value; }
        }

        public int DailyOvertime
        {
            get { return this.dailyOvertime; }
            set { this.dailyOvertime = value; }
        }

        public int WeeklyOvertime
        {
            get { return this.weeklyOvertime; }
            set { this.weeklyOvertime = value; }
        }

        public int AssignedHours
        {
            get { return this.assignedHours; }
            set { this.assignedHours = value; }
        }
        #endregion Properties
    }
}
