// Stand-in for the company's ESS server: its Schedule service, the time off shown on the
// schedule's month.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using Newtonsoft.Json;

namespace EssServer.Services
{
    public partial class ScheduleService : ServiceBase
    {
        /// <summary>
        /// The employee's requests with a day in the range (dates as JSON text, quotes included),
        /// one item per run of consecutive days of one type.
        /// </summary>
        public List<TimeOffRequestItem> GetTimeOffRequestsForESSSchedule(ActiveSession session, string startDate, string endDate)
        {
            DateTime start = JsonConvert.DeserializeObject<DateTime>(startDate).Date;
            DateTime end = JsonConvert.DeserializeObject<DateTime>(endDate).Date;
            var items = new List<TimeOffRequestItem>();

            foreach (TimeOffRequestRecord request in Data.TimeOffRequestsOf(session.Employee.EmployeeID, start, end))
            {
                foreach (var day in request.Days.OrderBy(d => d.Date))
                {
                    TimeOffRequestItem last = items.LastOrDefault();
                    if (last != null && last.TimeOffRequestID == request.TimeOffRequestID && last.RequestType == day.RequestType && last.ToDate == day.Date.AddDays(-1))
                    {
                        last.ToDate = day.Date;
                        continue;
                    }

                    items.Add(new TimeOffRequestItem
                    {
                        TimeOffRequestID = request.TimeOffRequestID,
                        EmployeeID = request.EmployeeID,
                        StoreID = request.StoreID,
                        FromDate = day.Date,
                        ToDate = day.Date,
                        StartTime = request.StartTime,
                        EndTime = request.EndTime,
                        RequestType = day.RequestType,
                        Notes = request.Notes,
                        State = request.State,
                        UnitsType = request.UnitsType,
                    });
                }
            }

            return items;
        }
    }

    /// <summary>
    /// A run of days of one request, as the app's schedule reads it.
    /// </summary>
    public class TimeOffRequestItem
    {
        public int TimeOffRequestID { get; set; }
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public short StartTime { get; set; }
        public short EndTime { get; set; }
        public byte RequestType { get; set; }
        public string Notes { get; set; }
        public TimeOffRequestStates State { get; set; }
        public int UnitsType { get; set; }
    }
}
