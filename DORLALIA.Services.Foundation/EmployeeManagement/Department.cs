using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A department of a store.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Department
    {
    }
}
