namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// An employee as payroll sees them: the employee plus what the payroll run tracks.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class PayrollEmployee : Employee
    {
        /// <summary>
        /// True when the employee is borrowed from another store for the period.
        /// </summary>
        public bool IsBorrowed { get; set; }
        /// <summary>
        /// Minutes of paid sick time left; payroll uses it up as sick minutes are paid.
        /// </summary>
        public double RunningSickBalance { get; set; }
    }
}
