/*
 * Defines plain notification shapes. A request summary holds a pending count and the approved or
 * denied requests. A schedule summary for one store and week holds posted and changed schedule
 * notices, and a shift-exchange summary holds the answered exchanges and the available shifts.
 * None of the classes creates its lists, so they stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    public class ESSApprovedDeniedRequest
    {
        public int NotificationID { get; set; }

        /// <summary>
        /// Nullable, so it has three states: true, false and null.
        /// </summary>
        public bool? Approved { get; set; }

        public bool Modified { get; set; }

        public short NotificationType { get; set; }
    }

    public class ESSApprovedDeniedShiftExchange
    {
        public int NotificationID { get; set; }

        public short NotificationType { get; set; }
    }

    public class ESSRequestNotification
    {
        public int Pending { get; set; }

        public List<ESSApprovedDeniedRequest> ApprovedDeniedRequests { get; set; }
    }

    public class ESSScheduleNotification
    {
        public int TotalWeekMinutes { get; set; }

        public int StoreID { get; set; }

        public string StoreCode { get; set; }

        public string Name { get; set; }

        public short Year { get; set; }

        /// <summary>
        /// Week is a byte, so it holds 0 to 255, while Year is a short.
        /// </summary>
        public byte Week { get; set; }

        public DateTime Date { get; set; }

        public short StartSlot { get; set; }

        public short EndSlot { get; set; }

        public List<ESSSchedulePostedNotification> PostedScheduleNotifications { get; set; }

        public List<ESSSchedulePostedNotification> ChangedScheduleNotifications { get; set; }
    }

    public class ESSSchedulePostedNotification
    {
        public int NotificationID { get; set; }

        public short Year { get; set; }

        public byte Week { get; set; }

        public DateTime WeekStartingDate { get; set; }

        public string StoreCodeName { get; set; }
    }

    public class ESSShiftExchangeNotification
    {
        public List<ESSApprovedDeniedShiftExchange> ApprovedDeniedExchanged { get; set; }

        public List<ShiftExchangeItem> AvailableShifts { get; set; }
    }
}
