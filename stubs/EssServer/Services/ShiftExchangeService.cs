// Stand-in for the company's ESS server: its ShiftExchange service (shifts given away or offered
// for another employee's shift, taken by others, cancelled by their owner).
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ESS.services.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EssServer.Services
{
    public class ShiftExchangeService : ServiceBase
    {
        /// <summary>
        /// The app reads shifts with its EmployeeActivityConverter: activity times as whole minutes.
        /// </summary>
        static readonly JsonSerializer MinutesSerializer = JsonSerializer.Create(new JsonSerializerSettings { Converters = { new MinutesConverter() } });

        public ShiftExchangeService(EssData data)
            : base(data)
        {
        }

        public PostShiftResult PostShift(ActiveSession session, string businessDate, string activities, int employeeID, int storeID)
        {
            if (!session.Employee.ShiftExchangeEnabled)
                return PostShiftResult.ExchangesDisabled;

            var result = (PostShiftResult)Check(session, employeeID, storeID, businessDate, activities, out ShiftRecord shift);
            if (result == PostShiftResult.Posted)
                Add(ShiftExchangeType.Given, employeeID, shift, null);
            return result;
        }

        /// <summary>
        /// Whether the shift can be exchanged, and the shifts offered for it: other employees'
        /// shifts at the store in the same fiscal week, on a day each of the two is free (or the
        /// same day), not yet in an exchange and not too close to their start.
        /// </summary>
        public JToken ExchangeShiftRequest(ActiveSession session, string businessDate, string activities, int employeeID, int storeID)
        {
            var result = new DORLALIA.Services.Foundation.EmployeeManagement.ExchangeShiftRequestResult
            {
                Result = (DORLALIA.Services.Foundation.Common.ExchangeShiftRequestResult)Check(session, employeeID, storeID, businessDate, activities, out ShiftRecord shift),
                Shifts = new List<Shift>(),
            };

            if (result.Result == DORLALIA.Services.Foundation.Common.ExchangeShiftRequestResult.CanBeExchanged)
            {
                var week = Data.FiscalWeekOf(shift.LocalDate);
                result.Shifts = Data.Shifts
                    .Where(s => s.EmployeeID != employeeID && s.StoreID == storeID && s.LocalDate >= week.WeekStartingDate && s.LocalDate <= week.WeekEndingDate)
                    .Where(s => s.LocalDate == shift.LocalDate || (Data.FindShift(employeeID, storeID, s.LocalDate) == null && Data.FindShift(s.EmployeeID, storeID, shift.LocalDate) == null))
                    .Where(s => !TooLate(s) && !InExchange(s))
                    .OrderBy(s => s.LocalDate).Select(ToShift).ToList();

                if (result.Shifts.Count == 0)
                    result.Result = DORLALIA.Services.Foundation.Common.ExchangeShiftRequestResult.NobodyCanAccept;
            }
            return JToken.FromObject(result, MinutesSerializer);
        }

        /// <summary>
        /// Offers the shift for the replacement shift (JSON of a Shift, times in minutes); its
        /// employee sees the offer among the available shifts.
        /// </summary>
        public ExchangeShiftResult ExchangeShift(ActiveSession session, int storeID, string businessDate, string activities, int employeeID, string replacementShift)
        {
            var result = (ExchangeShiftResult)Check(session, employeeID, storeID, businessDate, activities, out ShiftRecord shift);
            if (result != ExchangeShiftResult.Requested)
                return result;

            Shift replacement = JsonConvert.DeserializeObject<Shift>(replacementShift, new MinutesConverter());
            ShiftRecord taken = Data.FindShift(replacement.Activities[0].EmployeeID, storeID, replacement.BusinessDate);
            if (taken == null)
                return ExchangeShiftResult.DoesNotExist;
            if (!Matches(taken, replacement.Activities.Select(a => (a.ActivityID, (short)a.Start.TotalMinutes, (short)a.End.TotalMinutes))))
                return ExchangeShiftResult.ShiftChanged;
            if (InExchange(taken))
                return ExchangeShiftResult.AlreadyExchanged;
            if (TooLate(taken))
                return ExchangeShiftResult.TooLate;

            Add(ShiftExchangeType.Exchange, employeeID, shift, taken);
            return ExchangeShiftResult.Requested;
        }

        /// <summary>
        /// Open shifts the employee may take: others' given shifts at the employee's stores on a
        /// day the employee is free, and exchanges offered for the employee's own shift.
        /// </summary>
        public JToken GetAvailableShifts(ActiveSession session, int employeeID)
        {
            return JToken.FromObject(AvailableTo(Data.Employees.First(e => e.EmployeeID == employeeID)), MinutesSerializer);
        }

        /// <summary>
        /// The employee's own given and exchanged shifts that are not cancelled.
        /// </summary>
        public JToken GetMyGivenShifts(ActiveSession session, int employeeID)
        {
            return JToken.FromObject(Data.ShiftExchanges.Where(x => x.OwnerID == employeeID && !x.Cancelled).Select(ToItem).ToList(), MinutesSerializer);
        }

        /// <summary>
        /// Takes an open item: the given shift moves to the taker, and for an exchange the taken
        /// shift to the owner. The owner gets a notification.
        /// </summary>
        public AcceptShiftExchangeResult AcceptShiftExchange(ActiveSession session, ShiftExchangeType shiftExchangeType, int id, int employeeID)
        {
            ShiftExchangeRecord item = Data.ShiftExchanges.FirstOrDefault(x => x.ID == id && x.ShiftExchangeType == shiftExchangeType);
            if (item == null)
                return AcceptShiftExchangeResult.DoesNotExist;
            if (item.Cancelled)
                return AcceptShiftExchangeResult.Cancelled;
            if (item.State != ShiftExchangeState.Requested)
                return AcceptShiftExchangeResult.AlreadyTakenBySomeoneElse;

            var employee = Data.Employees.First(e => e.EmployeeID == employeeID);
            if (!AvailableTo(employee).Any(x => x.ID == id))
                return AcceptShiftExchangeResult.CannotAccept;

            item.Given.EmployeeID = employeeID;
            if (item.Taken != null)
                item.Taken.EmployeeID = item.OwnerID;
            item.TakerID = employeeID;
            item.State = ShiftExchangeState.ApprovedByRecipientOrTaken;

            var notification = Data.Notify(item.OwnerID, NotificationTypes.ShiftSwapRequestAccepted, item.Given.LocalDate, employee.Name);
            item.NotificationID = notification.NotificationID;
            return AcceptShiftExchangeResult.Accepted;
        }

        /// <summary>
        /// The owner withdraws an item; only while nobody has taken it.
        /// </summary>
        public CancelShiftExchangeResult CancelShiftExchange(ActiveSession session, ShiftExchangeType shiftExchangeType, int id, bool byOwner)
        {
            ShiftExchangeRecord item = Data.ShiftExchanges.FirstOrDefault(x => x.ID == id && x.ShiftExchangeType == shiftExchangeType && (!byOwner || x.OwnerID == session.Employee.EmployeeID));
            if (item == null)
                return CancelShiftExchangeResult.DoesNotExist;
            if (item.Cancelled)
                return CancelShiftExchangeResult.AlreadyCancelled;

            switch (item.State)
            {
                case ShiftExchangeState.Requested:
                    item.Cancelled = true;
                    return CancelShiftExchangeResult.Cancelled;
                case ShiftExchangeState.RejectedByRecipient:
                    return CancelShiftExchangeResult.RejectedByRecipient;
                case ShiftExchangeState.RejectedByManager:
                    return CancelShiftExchangeResult.RejectedByManager;
                default:
                    return CancelShiftExchangeResult.ApprovedByManager;
            }
        }

        /// <summary>
        /// The landing card: the shifts available to the caller, and the caller's items taken by
        /// others whose notification is still there.
        /// </summary>
        public ESSShiftExchangeNotification GetESSShiftExchangeNotifications(ActiveSession session)
        {
            int employeeID = session.Employee.EmployeeID;
            return new ESSShiftExchangeNotification
            {
                AvailableShifts = AvailableTo(session.Employee),
                ApprovedDeniedExchanged = Data.ShiftExchanges
                    .Where(x => x.OwnerID == employeeID && Data.Notifications.Any(n => n.NotificationID == x.NotificationID && n.EmployeeID == employeeID))
                    .Select(x => new ESSApprovedDeniedShiftExchange { NotificationID = x.NotificationID.Value, NotificationType = (short)x.State }).ToList(),
            };
        }

        /// <summary>
        /// The shared checks of posting and exchanging, as the result enums' common numbers: 0 the
        /// shift can go, else DoesNotExist, ShiftChanged, AlreadyPosted or TooLate.
        /// </summary>
        int Check(ActiveSession session, int employeeID, int storeID, string businessDate, string activities, out ShiftRecord shift)
        {
            shift = Data.FindShift(employeeID, storeID, ParseDate(session, businessDate));
            if (shift == null)
                return (int)PostShiftResult.DoesNotExist;
            if (!Matches(shift, JsonConvert.DeserializeObject<List<ESSEmployeeActivity>>(activities).Select(a => (a.ActivityID, a.Start, a.End))))
                return (int)PostShiftResult.ShiftChanged;
            if (InExchange(shift))
                return (int)PostShiftResult.AlreadyPosted;
            if (TooLate(shift))
                return (int)PostShiftResult.TooLate;
            return (int)PostShiftResult.Posted;
        }

        static bool Matches(ShiftRecord shift, IEnumerable<(int ActivityID, short Start, short End)> activities)
        {
            return shift.Activities.OrderBy(a => a.Start).Select(a => (a.ActivityID, a.Start, a.End)).SequenceEqual(activities.OrderBy(a => a.Start));
        }

        bool TooLate(ShiftRecord shift)
        {
            return shift.LocalDate.AddMinutes(shift.Start) < DateTime.Now.AddHours(Data.ShiftExchangeLockHours);
        }

        bool InExchange(ShiftRecord shift)
        {
            return Data.ShiftExchanges.Any(x => x.IsOpen && (x.Given == shift || x.Taken == shift));
        }

        void Add(ShiftExchangeType type, int ownerID, ShiftRecord given, ShiftRecord taken)
        {
            Data.ShiftExchanges.Add(new ShiftExchangeRecord
            {
                ID = Data.ShiftExchanges.Select(x => x.ID).DefaultIfEmpty().Max() + 1,
                ShiftExchangeType = type,
                State = ShiftExchangeState.Requested,
                OwnerID = ownerID,
                Given = given,
                Taken = taken,
            });
        }

        List<ShiftExchangeItem> AvailableTo(EmployeeRecord employee)
        {
            var stores = employee.BorrowedStoreIDs.Append(employee.StoreID).ToList();
            return Data.ShiftExchanges
                .Where(x => x.IsOpen && x.OwnerID != employee.EmployeeID && !TooLate(x.Given))
                .Where(x => x.ShiftExchangeType == ShiftExchangeType.Exchange
                    ? x.Taken.EmployeeID == employee.EmployeeID
                    : stores.Contains(x.Given.StoreID) && !Data.Shifts.Any(s => s.EmployeeID == employee.EmployeeID && s.LocalDate == x.Given.LocalDate))
                .Select(ToItem).ToList();
        }

        ShiftExchangeItem ToItem(ShiftExchangeRecord record)
        {
            return new ShiftExchangeItem
            {
                ID = record.ID,
                ShiftExchangeType = record.ShiftExchangeType,
                State = record.State,
                StoreCode = Data.StoreCode(record.Given.StoreID),
                GivenShiftStartDateTime = record.Given.LocalDate.AddMinutes(record.Given.Start),
                TakenShiftStartDateTime = record.Taken?.LocalDate.AddMinutes(record.Taken.Start),
                GivenShift = ToShift(record.Given).Activities,
                TakenShift = record.Taken == null ? null : ToShift(record.Taken).Activities,
            };
        }

        static Shift ToShift(ShiftRecord shift)
        {
            return new Shift
            {
                BusinessDate = shift.LocalDate,
                Activities = shift.Activities.OrderBy(a => a.Start).Select(a => new EmployeeActivity
                {
                    EmployeeID = shift.EmployeeID,
                    ActivityID = a.ActivityID,
                    Start = TimeSpan.FromMinutes(a.Start),
                    End = TimeSpan.FromMinutes(a.End),
                }).ToList(),
            };
        }
    }

    /// <summary>
    /// Times of day as whole minutes, as the app's EmployeeActivityConverter reads and writes them.
    /// </summary>
    public class MinutesConverter : JsonConverter<TimeSpan>
    {
        public override void WriteJson(JsonWriter writer, TimeSpan value, JsonSerializer serializer)
        {
            writer.WriteValue((int)value.TotalMinutes);
        }

        public override TimeSpan ReadJson(JsonReader reader, Type objectType, TimeSpan existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            return TimeSpan.FromMinutes(Convert.ToDouble(reader.Value));
        }
    }
}
