/*
 * Groups per-department Allocation entries under one total-hours type and one hours type, and both
 * types apply to every entry.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.Base.Targets;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using T4TS;

namespace DORLALIA.Services.Foundation.Scheduling
{
    [Serializable()]
    [TypeScriptInterface]
    public class DepartmentAllocation
    {
        [System.Xml.Serialization.XmlIgnore]//won't be serialized or exposed to TS
        public int DepartmentAllocationID { get; set; }
        public TotalHoursAllocationTypes TotalHoursAllocationType { get; set; }
        public HoursAllocationTypes HoursAllocationType { get; set; }
        public List<Allocation> Allocations { get; set; }

        /// <summary>
        /// The default types make Allocation.GetSellingHours return TotalHoursAllocationValue minus
        /// HoursAllocationValue for each entry. The list starts empty rather than null.
        /// </summary>
        public DepartmentAllocation()
        {
            this.DepartmentAllocationID = -1;
            this.TotalHoursAllocationType = TotalHoursAllocationTypes.Absolute;
            this.HoursAllocationType = HoursAllocationTypes.NonSellingHoursAbsolute;
            this.Allocations = new List<Allocation>();
        }
    }
}
