using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A non-selling activity of a standard week.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class NonSellingActivityItem
    {
    }
}
