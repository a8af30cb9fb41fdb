/*
 * Holds one store-level target value for a KPI, with the KPI's name and description. A new
 * instance has KPIID -1, empty strings rather than null, and a target of 0.
 */
using System;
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
    public class AllocationStoreTarget
    {
        public int KPIID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double TargetValue { get; set; }

        public AllocationStoreTarget()
        {
            this.KPIID = -1;
            this.Name = "";
            this.Description = "";
            this.TargetValue = 0;
        }
    }
}
