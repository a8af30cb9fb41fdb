using System;
using System.Collections.Generic;
using System.Linq;
using ESS.services.Classes;

namespace ESSMobile.Components.Schedule
{
    /// <summary>
    /// One shift of the employee's own schedule: a run of activities on one date at one store,
    /// each starting where the last ended. Times are minutes from midnight.
    /// </summary>
    public class ShiftData
    {
        public ShiftData(List<ESSEmployeeActivity> activities)
        {
            Activities = activities.OrderBy(a => a.Start).ToList();
            Date = Activities[0].LocalDate;
            Start = Activities[0].Start;
            End = Activities[Activities.Count - 1].End;
            StoreID = Activities[0].StoreID;
            StoreCode = Activities[0].StoreCode;
            StoreCodeName = Activities[0].StoreCodeName;
            ActivityCodes = HelperMethods.GetESSActivityCodes(Activities);
            ActivityNames = HelperMethods.GetESSActivityNames(Activities);
            Total = HelperMethods.CalculateShiftTotal(Activities);
        }

        public DateTime Date { get; set; }
        public short Start { get; set; }
        public short End { get; set; }
        public int StoreID { get; set; }
        public string StoreCode { get; set; }
        public string StoreCodeName { get; set; }
        public List<ESSEmployeeActivity> Activities { get; set; }
        public string[] ActivityCodes { get; set; }
        public string[] ActivityNames { get; set; }
        public decimal Total { get; set; }
    }
}
