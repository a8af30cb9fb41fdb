/*
 * Extends the shared generation inputs with coverage slots, an activity standard, sales targets,
 * store departments, the store ID and flags for what to generate. Like its base, it sets no
 * defaults, so unset references stay null.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.Scheduling
{
    public class AutoGenerateSchedule : GenerateSchedule
    {
        public List<RecommendedCoverageSlot> recommendedCoverage { get; set; }
        public ActivityStandard activityStandard { get; set; }
        public Boolean generateNS { get; set; }
        public Boolean generateSFL { get; set; }
        public List<SalesTarget> salesTargets { get; set; }
        public List<Department> storeDepartments { get; set; }
        public Boolean storeHasDeparments { get; set; }
        public int storeID { get; set; }
    }
}
