/*
 * Gathers the inputs for one schedule generation run into one object: employees, targets, store
 * hours, this fiscal week and the next, staffing and timing settings, existing schedules and
 * options. AutoGenerateSchedule and AutoGenerateScheduleNS extend it as a base class.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Base.Targets;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.Scheduling
{
    public class GenerateSchedule
    {
        /// <summary>
        /// No constructor sets anything, so every list, dictionary and object starts null. The
        /// numeric fields start at 0 until the caller fills them.
        /// </summary>
        public List<Employee> employees { get; set; }
        public  List<ActivityTarget> nonSellTargets { get; set; }
        public List<StoreHours> storeHours { get; set; }
        public FiscalWeek fiscalWeek { get; set; }
        public FiscalWeek nextWeek { get; set; }
        public Int16 openStaff { get; set; }
        public Int16 closeStaff { get; set; }
        public Zone zone { get; set; }
        public Dictionary<Int32, List<Int32>> qualifications { get; set; }
        public double idealShiftLength { get; set; }
        public Boolean ensureMinMax { get; set; }
        public Byte maxActivitiesPerShift { get; set; }
        public Int32 openMinutes { get; set; }
        public Int32 closeMinutes { get; set; }
        public Dictionary<Int32, Int16> prevDay { get; set; }
        public Dictionary<Int32, Int16> nextDay { get; set; }
        public SystemOptions systemOptions { get; set; }
        public List<Activity> activities { get; set; }


        public Store currentStore { get; set; }

        public  Dictionary<int, List<DateTime>> surroundingSchedules { get; set; }

        public  Schedule otherStoresEmployeeActivities { get; set; }

        public  NonSellingHoursSlot[] nonSellingHoursPattern { get; set; }

        public  Schedule preSchedule { get; set; }

        
    }
}
