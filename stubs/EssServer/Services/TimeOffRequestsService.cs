// Stand-in for the company's ESS server: its TimeOffRequests service.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace EssServer.Services
{
    /// <summary>
    /// The session's employee's requests: the employee IDs the app sends are its own.
    /// </summary>
    public class TimeOffRequestsService : ServiceBase
    {
        public TimeOffRequestsService(EssData data)
            : base(data)
        {
        }

        public List<BlackoutPeriod> GetBlackoutPeriods(ActiveSession session, int storeID)
        {
            return Data.FindStore(storeID)?.BlackoutPeriods ?? new List<BlackoutPeriod>();
        }

        #region Time off
        /// <summary>
        /// True when no request of the employee, other than a denied one, has a day in the range.
        /// </summary>
        public bool CheckTimeOffRequest(ActiveSession session, string dateFrom, string dateTo)
        {
            return !Data.TimeOffRequestsOf(session.Employee.EmployeeID, ParseDate(session, dateFrom), ParseDate(session, dateTo), withDenied: false).Any();
        }

        /// <summary>
        /// Keeps the request as pending, one day per date with its own type; refused (false) when
        /// the types do not match the days or the range overlaps a request (CheckTimeOffRequest).
        /// </summary>
        public bool SendTimeOffRequest(ActiveSession session, int storeID, string dateFrom, string dateTo, short startTime, short endTime, string notes, List<byte> dayRequestTypes, int unitsType)
        {
            DateTime from = ParseDate(session, dateFrom);
            DateTime to = ParseDate(session, dateTo);

            if (dayRequestTypes == null || dayRequestTypes.Count != (to - from).Days + 1 || !CheckTimeOffRequest(session, dateFrom, dateTo))
                return false;

            Data.TimeOffRequests.Add(new TimeOffRequestRecord
            {
                TimeOffRequestID = Data.TimeOffRequests.Select(r => r.TimeOffRequestID).DefaultIfEmpty(0).Max() + 1,
                EmployeeID = session.Employee.EmployeeID,
                StoreID = storeID,
                Date = from,
                RequestDate = DateTime.Today,
                StartTime = startTime,
                EndTime = endTime,
                Notes = notes,
                State = TimeOffRequestStates.Requested,
                UnitsType = unitsType,
                Days = dayRequestTypes.Select((type, i) => new TimeOffRequestDay { Date = from.AddDays(i), RequestType = type, UnitsType = unitsType, State = TimeOffRequestStates.Requested }).ToList(),
            });

            return true;
        }

        /// <summary>
        /// The requests still to come or under way: those with a day today or later.
        /// </summary>
        public List<TimeOffRequestRecord> GetAllTimeOffRequests(ActiveSession session, string todayDate)
        {
            return Data.TimeOffRequestsOf(session.Employee.EmployeeID, ParseDate(session, todayDate), DateTime.MaxValue).ToList();
        }

        public List<TimeOffRequestRecord> GetTimeOffRequests(ActiveSession session, string startDate, string endDate)
        {
            return Data.TimeOffRequestsOf(session.Employee.EmployeeID, ParseDate(session, startDate), ParseDate(session, endDate)).ToList();
        }

        /// <summary>
        /// Deletes a pending or denied request of the employee; an approved one goes through
        /// DeleteApprovedTimeOffRequest.
        /// </summary>
        public bool DeleteTimeOffRequest(ActiveSession session, int timeOffRequestID)
        {
            return Delete(session, timeOffRequestID, r => r.State == TimeOffRequestStates.Requested || r.State == TimeOffRequestStates.Denied);
        }

        /// <summary>
        /// Deletes an approved request of the employee, as is or with its times modified.
        /// </summary>
        public bool DeleteApprovedTimeOffRequest(ActiveSession session, int timeOffRequestID)
        {
            return Delete(session, timeOffRequestID, r => r.State == TimeOffRequestStates.Approved || r.State == TimeOffRequestStates.Modified);
        }

        bool Delete(ActiveSession session, int timeOffRequestID, Func<TimeOffRequestRecord, bool> deletable)
        {
            return Data.TimeOffRequests.RemoveAll(r => r.TimeOffRequestID == timeOffRequestID && r.EmployeeID == session.Employee.EmployeeID && deletable(r)) > 0;
        }
        #endregion

        #region Availability
        public DefaultEmployeeAvailability GetEmployeeAvailabilityForRequests(ActiveSession session)
        {
            AvailabilityRecord availability = Data.AvailabilityOf(session.Employee.EmployeeID);
            return new DefaultEmployeeAvailability { Default = availability.Default, Requested = availability.Requested, Notes = availability.Notes };
        }

        /// <summary>
        /// The days sent replace any change asked for before; they wait for a manager's approval.
        /// </summary>
        public void AddEmployeeAvailabilityRequests(ActiveSession session, string notes, string effectiveDate, List<EmployeeAvailabilityRequestDay> days)
        {
            AvailabilityRecord availability = Data.AvailabilityOf(session.Employee.EmployeeID);
            availability.Requested = days ?? new List<EmployeeAvailabilityRequestDay>();
            availability.Notes = notes;
            availability.EffectiveDate = ParseDate(session, effectiveDate);
        }
        #endregion

        /// <summary>
        /// The landing card's counts: the employee's pending requests with a day on or after the
        /// date, and the employee's notifications of answered time off requests (Approved and
        /// Modified from the state) and availability requests (the type tells the answer).
        /// </summary>
        public ESSRequestNotification GetESSRequestsNotifications(ActiveSession session, string date)
        {
            var types = new[] { NotificationTypes.PTORequest, NotificationTypes.TimeoffRequest, NotificationTypes.DefaultAvailablilityApproved, NotificationTypes.DefaultAvailabilityDenied };

            return new ESSRequestNotification
            {
                Pending = Data.TimeOffRequestsOf(session.Employee.EmployeeID, ParseDate(session, date), DateTime.MaxValue).Count(r => r.State == TimeOffRequestStates.Requested),
                ApprovedDeniedRequests = Data.Notifications.Where(n => n.EmployeeID == session.Employee.EmployeeID && types.Contains(n.NotificationType)).Select(n => new ESSApprovedDeniedRequest
                {
                    NotificationID = n.NotificationID,
                    NotificationType = (short)n.NotificationType,
                    Approved = n.State == (int)TimeOffRequestStates.Approved ? true : n.State == (int)TimeOffRequestStates.Denied ? false : (bool?)null,
                    Modified = n.State == (int)TimeOffRequestStates.Modified,
                }).ToList(),
            };
        }
    }
}
