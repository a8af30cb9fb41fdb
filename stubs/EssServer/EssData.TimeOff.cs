// Stand-in for the company's ESS server: the employees' time off requests and availability, which
// the time off operations read and change.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace EssServer
{
    public partial class EssData
    {
        /// <summary>
        /// Every request kept, sent or answered; a sent request is Requested (pending) until a
        /// manager answers it.
        /// </summary>
        public List<TimeOffRequestRecord> TimeOffRequests { get; set; } = new List<TimeOffRequestRecord>();

        /// <summary>
        /// Each employee's standing availability, and the change asked for, if any.
        /// </summary>
        public List<AvailabilityRecord> Availabilities { get; set; } = new List<AvailabilityRecord>();

        /// <summary>
        /// The employee's requests with a day from one date to another, both included; denied
        /// requests count only when withDenied is set.
        /// </summary>
        public IEnumerable<TimeOffRequestRecord> TimeOffRequestsOf(int employeeID, DateTime from, DateTime to, bool withDenied = true)
        {
            return TimeOffRequests.Where(r => r.EmployeeID == employeeID && (withDenied || r.State != TimeOffRequestStates.Denied)
                && r.Days.Any(d => d.Date >= from.Date && d.Date <= to.Date)).OrderBy(r => r.Date);
        }

        /// <summary>
        /// Each day of the employee's requests that are not denied (a deleted request is gone)
        /// taken from a bank (request type above 0): the request's minutes for a part day, a
        /// whole day as 480 minutes, as the app counts it.
        /// </summary>
        partial void AddRequestedTimeOff(int employeeID, List<TimeOffDay> days)
        {
            foreach (TimeOffRequestRecord request in TimeOffRequestsOf(employeeID, DateTime.MinValue, DateTime.MaxValue, withDenied: false))
            {
                // The app sends a whole day as 0 to 1440 (a kept one may say -1 or 0 to 0).
                bool wholeDay = request.StartTime <= 0 && (request.EndTime <= 0 || request.EndTime >= 1440);
                double minutes = wholeDay ? 480 : request.EndTime - request.StartTime;
                days.AddRange(request.Days.Where(d => d.RequestType > 0).Select(d => new TimeOffDay { EmployeeID = employeeID, BalanceType = d.RequestType, Date = d.Date, Minutes = minutes }));
            }
        }

        public AvailabilityRecord AvailabilityOf(int employeeID)
        {
            AvailabilityRecord availability = Availabilities.FirstOrDefault(a => a.EmployeeID == employeeID);
            if (availability == null)
            {
                availability = new AvailabilityRecord { EmployeeID = employeeID };
                Availabilities.Add(availability);
            }
            return availability;
        }
    }

    /// <summary>
    /// A request as the app reads it, with whose and which store's it is.
    /// </summary>
    public class TimeOffRequestRecord : TimeOffRequest
    {
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public int UnitsType { get; set; }
    }

    /// <summary>
    /// The availability change asked for takes effect on EffectiveDate once approved.
    /// </summary>
    public class AvailabilityRecord : DefaultEmployeeAvailability
    {
        public int EmployeeID { get; set; }
        public DateTime? EffectiveDate { get; set; }
    }
}
