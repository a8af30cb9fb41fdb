/*
 * Pairs a business date and a short business-slot number with the capacity that is available in
 * that slot, given in hours as a double.
 */
using DORLALIA.Services.Foundation.Common;
using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class AvailableCapacity
    {
        public DateTime BusinessDate
        {
            get;
            set;
        }

        public double AvailableCapacityHours
        {
            get;
            set;
        }

        public short BusinessSlot
        {
            get;
            set;
        }
    }
}
