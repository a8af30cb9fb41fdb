/*
 * Holds an employee's vacation, sick and floater bank totals, each in minutes. The totals are
 * stored as doubles, so fractional minutes such as 7.5 survive. The constructor zeroes every
 * field, including the employee ID, which here defaults to 0 rather than the -1 several
 * neighbouring types use.
 */
namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    public class EmployeeNonProductiveBanks
    {
        #region Fields (4)

        private int employeeID;

        /// <summary>
        /// A double, unlike the short or int minute fields elsewhere, so a figure such as 450.5
        /// minutes is kept exactly.
        /// </summary>
        private double vacationMinutes;

        private double sickMinutes;

        private double floaterMinutes;

        #endregion Fields

        #region Constructors

        public EmployeeNonProductiveBanks()
        {
            this.employeeID = 0;
            this.vacationMinutes = 0;
            this.sickMinutes = 0;
            this.floaterMinutes = 0;

        }

        #endregion Constructors

        #region Properties (4)

        public int EmployeeID
        {
            get { return this.employeeID; }
            set { this.employeeID = value; }
        }

        public double VacationMinutes
        {
            get { return this.vacationMinutes; }
            set { this.vacationMinutes = value; }
        }

        public double SickMinutes
        {
            get { return this.sickMinutes; }
            set { this.sickMinutes = value; }
        }

        public double FloaterMinutes
        {
            get { return this.floaterMinutes; }
            set { this.floaterMinutes = value; }
        }


        #endregion Properties
    }
}
