using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A selling activity of a standard week.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class SellingActivityItem
    {
    }
}
