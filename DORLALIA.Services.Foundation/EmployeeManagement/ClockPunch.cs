namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A clock punch of an employee's day; the payroll accumulator keeps them by date.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ClockPunch
    {
    }
}
