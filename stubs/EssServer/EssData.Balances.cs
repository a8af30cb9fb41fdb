// Stand-in for the company's ESS server: the employees' hours banks and contracts, which the
// balances operations read with the time off the employees hold.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EssServer
{
    public partial class EssData
    {
        /// <summary>
        /// Each employee's yearly entitlement per hours bank.
        /// </summary>
        public List<BankEntitlement> BankEntitlements { get; set; } = new List<BankEntitlement>();

        /// <summary>
        /// Time off held apart from requests (entered by a manager or carried over from payroll).
        /// </summary>
        public List<TimeOffDay> TimeOffDays { get; set; } = new List<TimeOffDay>();

        public List<ContractRecord> Contracts { get; set; } = new List<ContractRecord>();

        /// <summary>
        /// Every day of time off the employee holds: the days above, and those that
        /// AddRequestedTimeOff adds.
        /// </summary>
        public List<TimeOffDay> TimeOffOf(int employeeID)
        {
            List<TimeOffDay> days = TimeOffDays.Where(d => d.EmployeeID == employeeID).ToList();
            AddRequestedTimeOff(employeeID, days);
            return days;
        }

        /// <summary>
        /// Adds the days of the employee's time off requests that count against a bank; the time
        /// off area implements it. Without it only TimeOffDays count.
        /// </summary>
        partial void AddRequestedTimeOff(int employeeID, List<TimeOffDay> days);
    }

    public class BankEntitlement
    {
        public int EmployeeID { get; set; }
        /// <summary>
        /// HoursBankField.Type.
        /// </summary>
        public int BalanceType { get; set; }
        /// <summary>
        /// Minutes a year, or days for the vacation bank (type 1) when SystemOptions.VacationType
        /// is Days.
        /// </summary>
        public double Entitlement { get; set; }
        public List<ExpiringAmount> ExpiringBalances { get; set; } = new List<ExpiringAmount>();
    }

    public class ExpiringAmount
    {
        public DateTime ExpireDate { get; set; }
        /// <summary>
        /// In the data file: the date as days from today.
        /// </summary>
        public int DaysFromToday { set { ExpireDate = DateTime.Today.AddDays(value); } }
        public double Amount { get; set; }
    }

    /// <summary>
    /// One day of time off against a bank.
    /// </summary>
    public class TimeOffDay
    {
        public int EmployeeID { get; set; }
        public int BalanceType { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// In the data file: the date as days from today, so the data never goes out of date.
        /// </summary>
        public int DaysFromToday { set { Date = DateTime.Today.AddDays(value); } }
        public double Minutes { get; set; }
    }

    public class ContractRecord
    {
        public int EmployeeID { get; set; }
        public double MonthlyHours { get; set; }
    }
}
