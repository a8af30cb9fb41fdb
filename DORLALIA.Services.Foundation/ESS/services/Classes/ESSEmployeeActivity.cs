using DORLALIA.Services.Foundation.EmployeeManagement;

namespace ESS.services.Classes
{
    /// <summary>
    /// An activity of an employee's own schedule, in minutes from midnight, at a store on a local date.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ESSEmployeeActivity : UnassignedShiftActivity
    {
    }
}
