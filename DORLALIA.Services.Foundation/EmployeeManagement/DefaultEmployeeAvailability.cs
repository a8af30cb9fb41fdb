/*
 * Groups an employee's default availability days with the requested ones and a free-text note;
 * both lists start empty, so callers can add days without a null check.
 */
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class DefaultEmployeeAvailability
    {
        public DefaultEmployeeAvailability()
        {
            this.Default = new List<EmployeeAvailabilityRequestDay>();
            this.Requested = new List<EmployeeAvailabilityRequestDay>();
        }

        public List<EmployeeAvailabilityRequestDay> Default { get; set; }

        public List<EmployeeAvailabilityRequestDay> Requested { get; set; }

        public string Notes { get; set; }
    }
}
