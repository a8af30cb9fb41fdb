namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// An employee's hours banks as loaded for a payroll run.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ExtendedEmployeeBank
    {
        public int EmployeeID { get; set; }
    }
}
