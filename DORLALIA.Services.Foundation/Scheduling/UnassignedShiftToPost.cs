/*
 * Describes a shift to post for one business date, store and employee, with an optional department
 * and a flag recording whether it was already posted.
 */
using System;
using System.Collections.Generic;
using ESS.services.Classes;
using T4TS;

namespace DORLALIA.Services.Foundation.Scheduling
{
    [TypeScriptInterface]
    public class UnassignedShiftToPost
    {
        public DateTime BusinessDate { get; set; }
        public List<ESSEmployeeActivity> PostedShift { get; set; }
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public int? DepartmentID { get; set; }
        public bool AlreadyPosted { get; set; }
    }
}
