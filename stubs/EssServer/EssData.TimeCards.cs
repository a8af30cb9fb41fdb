// Stand-in for the company's ESS server: the soft clock's stores and punches, and the time cards
// built from the shifts and punches, with the employees' decisions, comments and meal waivers.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;

namespace EssServer
{
    public partial class EssData
    {
        /// <summary>
        /// The stores' soft clock settings: the code an employee types, and the meal penalty rule.
        /// </summary>
        public List<SoftClockStoreRecord> SoftClockStores { get; set; } = new List<SoftClockStoreRecord>();

        public List<PunchRecord> Punches { get; set; } = new List<PunchRecord>();

        /// <summary>
        /// A time card per shift once someone has looked at it; it keeps the decisions and waivers.
        /// </summary>
        public List<TimeCardRecord> TimeCards { get; set; } = new List<TimeCardRecord>();

        public SoftClockStoreRecord FindSoftClockStore(int storeID)
        {
            return SoftClockStores.FirstOrDefault(s => s.StoreID == storeID);
        }

        public IEnumerable<PunchRecord> PunchesOf(int employeeID, int storeID, DateTime date)
        {
            return Punches.Where(p => p.EmployeeID == employeeID && p.StoreID == storeID && p.LocalDate == date.Date).OrderBy(p => p.Time);
        }

        /// <summary>
        /// The punch that comes next after the day's punches at the store: In to start, BreakOut
        /// while the shift's unpaid activities are not all taken, BreakIn after a BreakOut, Out to
        /// end; after an Out, In again.
        /// </summary>
        public PunchTypes NextPunchType(int employeeID, int storeID, DateTime date)
        {
            List<PunchRecord> punches = PunchesOf(employeeID, storeID, date).ToList();
            PunchRecord last = punches.LastOrDefault();
            if (last == null || last.Type == PunchTypes.Out)
                return PunchTypes.In;
            if (last.Type == PunchTypes.BreakOut)
                return PunchTypes.BreakIn;

            ShiftRecord shift = Shifts.FirstOrDefault(s => s.EmployeeID == employeeID && s.StoreID == storeID && s.LocalDate == date.Date);
            int breaks = shift == null ? 0 : UnpaidActivities(shift).Count();
            return punches.Count(p => p.Type == PunchTypes.BreakOut) < breaks ? PunchTypes.BreakOut : PunchTypes.Out;
        }

        public IEnumerable<ShiftActivity> UnpaidActivities(ShiftRecord shift)
        {
            return shift.Activities.Where(a => Activities.Any(activity => activity.ActivityID == a.ActivityID && activity.Paid == false)).OrderBy(a => a.Start);
        }

        /// <summary>
        /// The time card of the shift, made the first time it is asked for.
        /// </summary>
        public TimeCardRecord TimeCardOf(ShiftRecord shift)
        {
            TimeCardRecord card = TimeCards.FirstOrDefault(t => t.EmployeeID == shift.EmployeeID && t.StoreID == shift.StoreID && t.LocalDate == shift.LocalDate && t.ShiftStart == shift.Start);
            if (card == null)
            {
                card = new TimeCardRecord { TAReconciliationID = TimeCards.Count + 1, EmployeeID = shift.EmployeeID, StoreID = shift.StoreID, LocalDate = shift.LocalDate, ShiftStart = shift.Start };
                TimeCards.Add(card);
            }
            return card;
        }

        /// <summary>
        /// The time cards of the employee's shifts from one date to another, up to today: days to
        /// come have none.
        /// </summary>
        public List<TimeCardRecord> TimeCardsOf(int employeeID, DateTime from, DateTime to)
        {
            DateTime last = to.Date < DateTime.Today ? to.Date : DateTime.Today;
            return ShiftsOf(employeeID, from, last).ToList().Select(TimeCardOf).ToList();
        }

        public ShiftRecord ShiftOf(TimeCardRecord card)
        {
            return Shifts.FirstOrDefault(s => s.EmployeeID == card.EmployeeID && s.StoreID == card.StoreID && s.LocalDate == card.LocalDate && s.Start == card.ShiftStart);
        }
    }

    public class SoftClockStoreRecord
    {
        public int StoreID { get; set; }
        public string StoreCode { get; set; }
        public string Name { get; set; }
        public bool MealPenalty { get; set; }
        public MealPenaltyTypes MealPenaltyType { get; set; }
        /// <summary>
        /// The break, in minutes, that must start within the first MealPenaltyAfter minutes worked.
        /// </summary>
        public double MealPenaltyBreak { get; set; } = 30;
        public int MealPenaltyAfter { get; set; } = 300;
        public bool MealWaiver { get; set; }
    }

    /// <summary>
    /// A soft clock punch: its type, the time in minutes from midnight, and where the phone was.
    /// </summary>
    public class PunchRecord
    {
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public DateTime LocalDate { get; set; }
        public short Time { get; set; }
        public PunchTypes Type { get; set; }
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public bool NoSchedule { get; set; }
    }

    /// <summary>
    /// IsAcknowledged follows the last decision (Acknowledged true, Disputed false); Comment is the
    /// last comment sent, the whole discussion. Meal waivers as the employee last gave them.
    /// </summary>
    public class TimeCardRecord
    {
        public long TAReconciliationID { get; set; }
        public int EmployeeID { get; set; }
        public int StoreID { get; set; }
        public DateTime LocalDate { get; set; }
        public short ShiftStart { get; set; }
        public bool? IsAcknowledged { get; set; }
        public string Comment { get; set; }
        public bool? Meal1Waived { get; set; }
        public bool? Meal2Waived { get; set; }
        public bool WasPrevented { get; set; }
    }
}
