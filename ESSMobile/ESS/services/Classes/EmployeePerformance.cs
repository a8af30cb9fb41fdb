using System;
using System.Collections.Generic;

namespace ESS.services.Classes
{
    /// <summary>
    /// An employee's performance: lifetime sales, the daily figures and each time period's KPIs.
    /// </summary>
    public class EmployeePerformance
    {
        public EmployeePerformanceItem LifeTimeSales { get; set; }
        public List<EmployeeDashboardItem> EmployeeDashboard { get; set; }
        public List<EmployeePerformanceItem> TimePeriodPerformance { get; set; }
    }
}
