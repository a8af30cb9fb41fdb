// Stand-in for the company's ESS server: its TimeCards service.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Newtonsoft.Json;

namespace EssServer.Services
{
    /// <summary>
    /// A time card as the app reads it (its TimeCardItem); breaks are time cards too.
    /// </summary>
    public class TimeCardItemReply
    {
        public long TAReconciliationID { get; set; }
        public int StoreID { get; set; }
        public string StoreCode { get; set; }
        public int EmployeeID { get; set; }
        public DateTime Date { get; set; }
        public byte? ShiftID { get; set; }
        public short? ScheduledStart { get; set; }
        public short? ScheduledEnd { get; set; }
        public short? ClockStart { get; set; }
        public short? ClockEnd { get; set; }
        public short AcceptedStart { get; set; }
        public short AcceptedEnd { get; set; }
        public List<TimeCardItemReply> Breaks { get; set; } = new List<TimeCardItemReply>();
        public bool? IsAcknowledged { get; set; }
        public string AcknowledgementComment { get; set; }
        public bool IsAutoReconciled { get; set; }
        public int RegularMinutes { get; set; }
        public int BreakMinutes { get; set; }
        public int MealPenalty { get; set; }
        public bool Meal1Penalty { get; set; }
        public bool Meal2Penalty { get; set; }
        public bool? MealWaiver { get; set; }
    }

    public class TimeCardsService : ServiceBase
    {
        public TimeCardsService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// The session's employee's time cards of the fiscal week, or the one card with that ID.
        /// </summary>
        public List<TimeCardItemReply> GetTimeCardItems(ActiveSession session, short year, byte week, long? taReconciliationID)
        {
            int employeeID = session.Employee.EmployeeID;
            if (taReconciliationID != null)
            {
                return Data.TimeCards.Where(t => t.TAReconciliationID == taReconciliationID && t.EmployeeID == employeeID).Select(Build).ToList();
            }

            var fiscalWeek = Data.FiscalCalendar.GetWeeks().FirstOrDefault(w => w.Year == year && w.Week == week);
            if (fiscalWeek == null)
                return new List<TimeCardItemReply>();

            return Data.TimeCardsOf(employeeID, fiscalWeek.WeekStartingDate, fiscalWeek.WeekEndingDate).Select(Build).ToList();
        }

        /// <summary>
        /// The time card of the employee's shift that starts at shiftStart on the date at the
        /// store; -1 when there is none.
        /// </summary>
        public long GetTAReconciliationID(ActiveSession session, int storeID, string date, short shiftStart)
        {
            DateTime day = ParseDate(session, date);
            var card = Data.TimeCardsOf(session.Employee.EmployeeID, day, day).FirstOrDefault(t => t.StoreID == storeID && t.ShiftStart == shiftStart);
            return card?.TAReconciliationID ?? -1;
        }

        public bool SaveEmployeeDecision(ActiveSession session, long taReconciliationID, TimeCardStatus timeCardStatus, string comment)
        {
            var card = Data.TimeCards.FirstOrDefault(t => t.TAReconciliationID == taReconciliationID && t.EmployeeID == session.Employee.EmployeeID);
            if (card == null)
                return false;

            card.IsAcknowledged = timeCardStatus == TimeCardStatus.Unsure ? (bool?)null : timeCardStatus == TimeCardStatus.Acknowledged;
            if (!string.IsNullOrEmpty(comment))
                card.Comment = comment;
            return true;
        }

        /// <summary>
        /// employeeDecisions: a JSON list of TAEmployeeDecision; false when any names a card that
        /// isn't the employee's.
        /// </summary>
        public bool SaveAcceptAllTAEmployeeDecisions(ActiveSession session, string employeeDecisions)
        {
            bool saved = true;
            foreach (TAEmployeeDecision decision in JsonConvert.DeserializeObject<List<TAEmployeeDecision>>(employeeDecisions))
            {
                saved &= SaveEmployeeDecision(session, decision.TAReconciliationID, decision.TimeCardStatus, decision.Comment);
            }
            return saved;
        }

        /// <summary>
        /// Records the waiver of the meal breaks of the shiftID-th shift of the day (the first
        /// when null); null flags clear it.
        /// </summary>
        public bool SaveMealWaivers(ActiveSession session, int storeID, string date, byte? shiftID, bool? meal1Waived, bool? meal2Waived, bool wasPrevented)
        {
            DateTime day = ParseDate(session, date);
            var card = Data.TimeCardsOf(session.Employee.EmployeeID, day, day).Where(t => t.StoreID == storeID).ElementAtOrDefault((shiftID ?? 1) - 1);
            if (card == null)
                return false;

            card.Meal1Waived = meal1Waived;
            card.Meal2Waived = meal2Waived;
            card.WasPrevented = wasPrevented;
            return true;
        }

        /// <summary>
        /// How many time cards at the store the employee has still to review: this fiscal week's
        /// and last week's, up to the date. None for employees who don't acknowledge time cards.
        /// </summary>
        public int GetESSTimeCardsNotifications(ActiveSession session, int storeID, string date)
        {
            DateTime day = ParseDate(session, date);
            var fiscalWeek = Data.FiscalCalendar.GetWeeks().FirstOrDefault(w => w.WeekStartingDate <= day && day <= w.WeekEndingDate);
            if (!session.Employee.AcknowledgeTimeCards || fiscalWeek == null)
                return 0;

            return Data.TimeCardsOf(session.Employee.EmployeeID, fiscalWeek.WeekStartingDate.AddDays(-7), day)
                .Count(t => t.StoreID == storeID && t.IsAcknowledged == null);
        }

        /// <summary>
        /// Clocked times from the day's punches at the store; accepted times are the clocked ones,
        /// else the scheduled ones. Breaks are the shift's unpaid activities, clocked by the
        /// BreakOut/BreakIn pairs in order. Regular minutes: accepted span less accepted breaks.
        /// A meal penalty when over MealPenaltyAfter minutes are accepted with no break of
        /// MealPenaltyBreak minutes starting within them.
        /// </summary>
        TimeCardItemReply Build(TimeCardRecord card)
        {
            ShiftRecord shift = Data.ShiftOf(card);
            List<PunchRecord> punches = Data.PunchesOf(card.EmployeeID, card.StoreID, card.LocalDate).ToList();
            short? clockIn = punches.FirstOrDefault(p => p.Type == PunchTypes.In)?.Time;
            short? clockOut = punches.LastOrDefault(p => p.Type == PunchTypes.Out)?.Time;
            List<short> breaksOut = punches.Where(p => p.Type == PunchTypes.BreakOut).Select(p => p.Time).ToList();
            List<short> breaksIn = punches.Where(p => p.Type == PunchTypes.BreakIn).Select(p => p.Time).ToList();

            var reply = new TimeCardItemReply
            {
                TAReconciliationID = card.TAReconciliationID,
                StoreID = card.StoreID,
                StoreCode = Data.FindStore(card.StoreID)?.StoreCodeName,
                EmployeeID = card.EmployeeID,
                Date = card.LocalDate,
                ShiftID = (byte)(Data.TimeCardsOf(card.EmployeeID, card.LocalDate, card.LocalDate).Where(t => t.StoreID == card.StoreID).ToList().IndexOf(card) + 1),
                ScheduledStart = shift.Start,
                ScheduledEnd = shift.End,
                ClockStart = clockIn,
                ClockEnd = clockOut,
                AcceptedStart = clockIn ?? shift.Start,
                AcceptedEnd = clockOut ?? shift.End,
                IsAcknowledged = card.IsAcknowledged,
                AcknowledgementComment = card.Comment,
                IsAutoReconciled = punches.Count == 0,
                MealWaiver = card.Meal1Waived == true || card.Meal2Waived == true ? true : card.Meal1Waived ?? card.Meal2Waived,
            };

            int i = 0;
            foreach (ShiftActivity unpaid in Data.UnpaidActivities(shift))
            {
                short? breakOut = i < breaksOut.Count ? breaksOut[i] : (short?)null;
                short? breakIn = i < breaksIn.Count ? breaksIn[i] : (short?)null;
                reply.Breaks.Add(new TimeCardItemReply
                {
                    StoreID = card.StoreID,
                    EmployeeID = card.EmployeeID,
                    Date = card.LocalDate,
                    ScheduledStart = unpaid.Start,
                    ScheduledEnd = unpaid.End,
                    ClockStart = breakOut,
                    ClockEnd = breakIn,
                    AcceptedStart = breakOut ?? unpaid.Start,
                    AcceptedEnd = breakIn ?? unpaid.End,
                });
                i++;
            }

            reply.BreakMinutes = reply.Breaks.Sum(b => b.AcceptedEnd - b.AcceptedStart);
            reply.RegularMinutes = Math.Max(0, reply.AcceptedEnd - reply.AcceptedStart - reply.BreakMinutes);

            SoftClockStoreRecord store = Data.FindSoftClockStore(card.StoreID);
            if (store != null && store.MealPenalty && reply.RegularMinutes > store.MealPenaltyAfter)
            {
                reply.Meal1Penalty = !reply.Breaks.Any(b => b.AcceptedEnd - b.AcceptedStart >= store.MealPenaltyBreak && b.AcceptedStart <= reply.AcceptedStart + store.MealPenaltyAfter);
                reply.MealPenalty = reply.Meal1Penalty ? 1 : 0;
            }

            return reply;
        }
    }
}
