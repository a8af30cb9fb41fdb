using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// The standard for an activity's coverage.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ActivityStandard
    {
    }
}
