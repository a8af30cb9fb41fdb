using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A group of staff an employee belongs to.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class StaffGroup
    {
    }
}
