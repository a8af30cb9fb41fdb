using System;

namespace ESS.services.Classes
{
    /// <summary>
    /// An employee's sales and target on one day.
    /// </summary>
    public class EmployeeDashboardItem
    {
        public DateTime Date { get; set; }
        public double? Value { get; set; }
        public double? Target { get; set; }
    }
}
