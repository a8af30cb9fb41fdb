using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Dates an employee's time was reconciled.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ReconcileDates
    {
    }
}
