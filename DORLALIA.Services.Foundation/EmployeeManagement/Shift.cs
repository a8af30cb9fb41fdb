using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// One shift: the activities of an employee on a business date.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Shift
    {
        public DateTime BusinessDate { get; set; }
        public List<EmployeeActivity> Activities { get; set; }
    }
}
