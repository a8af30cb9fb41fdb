/*
 * Stores one department's hour allocation settings and turns them into hours for the week.
 * GetSellingHours first turns TotalHoursAllocationValue into total hours according to the
 * total-hours type. It then picks a share of those hours, or replaces them, according to the hours
 * type.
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
    public class Allocation
    {
        public int DepartmentID { get; set; }
        public double TotalHoursAllocationValue { get; set; }
        public double HoursAllocationValue { get; set; }
        public double NonSellingHoursAllocationValue { get; set; }
        public double MinStaff { get; set; }
        public double MaxStaff { get; set; }

        public Allocation()
        {
            this.DepartmentID = -1;
            this.TotalHoursAllocationValue = 0;
            this.HoursAllocationValue = 0;
            this.NonSellingHoursAllocationValue = 0;
            this.MinStaff = -1;
            this.MaxStaff = -1;
        }

        /// <summary>
        /// Calculates the number of selling hours that should be scheduled for the particular department.
        /// </summary>
        /// <param name="openHours">The number of hours the store is open.</param>
        /// <param name="storeSellingHours">The number of selling hours that have been allocated for the week.</param>
        /// <param name="storeNonSellingHours">The number of non selling hours that have been allocated for the week.</param>
        public static double GetSellingHours(Allocation allocation, TotalHoursAllocationTypes totalHoursAllocationType, HoursAllocationTypes hoursAllocationType, double openHours, double storeSellingHours, double storeNonSellingHours)
        {
            double totalHours = 0;

            switch (totalHoursAllocationType)
            {
                case TotalHoursAllocationTypes.Absolute:
                case TotalHoursAllocationTypes.SellingPlusNonSelling:
                    totalHours = allocation.TotalHoursAllocationValue;
                    break;
                // Multiplies the store's combined selling and non-selling hours by the value as
                // stored. For example, 300 + 100 hours at 0.1 gives a total of 40.
                case TotalHoursAllocationTypes.Percent:
                    totalHours = (storeSellingHours + storeNonSellingHours) * allocation.TotalHoursAllocationValue;
                    break;
                // Scales the store's open hours, so 60 open hours at 2 gives 120. A total-hours
                // type not listed here leaves totalHours at 0.
                case TotalHoursAllocationTypes.PPOH:
                    totalHours = openHours * allocation.TotalHoursAllocationValue;
                    break;
            }

            switch (hoursAllocationType)
            {
                // The absolute selling types return the stored value as it is and ignore
                // totalHours.
                case HoursAllocationTypes.SellingHoursAbsolute:
                    return allocation.HoursAllocationValue;
                case HoursAllocationTypes.NonSellingHoursAbsolute:
                    // Subtracts the absolute amount from the total, so a total of 40 with a value
                    // of 10 gives 30.
                    return totalHours - allocation.HoursAllocationValue;
                case HoursAllocationTypes.SellingHoursPercent:

                    // Here the value is a whole percentage. A total of 40 at 75 gives 30 before
                    // HelperFunctions.RoundToQuarter. The selling and non-selling percent cases
                    // take complementary shares of the same total.
                    return HelperFunctions.RoundToQuarter(totalHours * allocation.HoursAllocationValue / 100);
                case HoursAllocationTypes.NonSellingHoursPercent:
                    // A total of 40 at 75 gives 40 * 25 / 100 = 10.
                    return HelperFunctions.RoundToQuarter(totalHours * (100 - allocation.HoursAllocationValue) / 100);
                case HoursAllocationTypes.SellingAndNonSellingAbsolute:
                    return allocation.HoursAllocationValue;
                default:
                    // Any other hours type returns the whole total without splitting it.
                    return totalHours;
            }
        }
    }
}
