/*
 * Holds two sales target figures for one employee at one store, together with the employee's name.
 * Each property is backed by a private field.
 */
namespace DORLALIA.Services.Foundation.Statistics
{
    public class EmployeeSalesTarget
    {
        private int storeID;
        public int StoreID
        {
            get { return this.storeID; }
            set { this.storeID = value; }
        }

        private int employeeID;
        public int EmployeeID
        {
            get { return this.employeeID; }
            set { this.employeeID = value; }
        }

        private string employeeName;
        public string EmployeeName
        {
            get { return this.employeeName; }
            set { this.employeeName = value; }
        }

        private double salesTarget;
        public double SalesTarget
        {
            get { return this.salesTarget; }
            set { this.salesTarget = value; }
        }
        
        private double salesTarget2;
        public double SalesTarget2
        {
            get { return this.salesTarget2; }
            set { this.salesTarget2 = value; }
        }

        #region Constructor
        /// <summary>
        /// IDs start at -1 and the name at null. salesTarget2 is not set here, so it keeps the
        /// default of 0, the same as salesTarget.
        /// </summary>
        public EmployeeSalesTarget()
        {
            this.storeID = -1;
            this.employeeID = -1;
            this.employeeName = null;
            this.salesTarget = 0;
        }

        /// <summary>
        /// Stores all five values as given, with no checks on IDs or targets.
        /// </summary>
        public EmployeeSalesTarget( int storeID, int employeeID, string employeeName, double salesTarget, double salesTarget2 )
        {
            this.storeID = storeID;
            this.employeeID = employeeID;
            this.employeeName = employeeName;
            this.salesTarget = salesTarget;
            this.salesTarget2 = salesTarget2;
        }
        #endregion
    }
}
