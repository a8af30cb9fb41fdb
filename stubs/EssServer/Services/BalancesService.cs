// Stand-in for the company's ESS server: its Balances service.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace EssServer.Services
{
    public class BalancesService : ServiceBase
    {
        public BalancesService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// Each bank the employee has an entitlement in, for the year of date: time off before date
        /// is taken, from date to the year's end scheduled. Version 3 requests also send
        /// EmployeeNumber and StoreID; the number, when sent, names the employee.
        /// </summary>
        public List<BalanceItem> GetBalances(ActiveSession session, int employeeID, DateTime date, string employeeNumber, int storeID)
        {
            if (employeeNumber != null)
                employeeID = Data.Employees.FirstOrDefault(e => e.EmployeeNumber == employeeNumber)?.EmployeeID ?? -1;

            List<TimeOffDay> timeOff = Data.TimeOffOf(employeeID).Where(d => d.Date.Year == date.Year).ToList();

            return Data.BankEntitlements.Where(b => b.EmployeeID == employeeID).Select(bank =>
            {
                // A day-counted vacation bank takes one a day, whatever its minutes.
                bool days = Data.Version >= 3.1f && Data.SystemOptions.VacationType == VacationTypes.Days && bank.BalanceType == 1;
                var bankDays = timeOff.Where(d => d.BalanceType == bank.BalanceType).ToList();

                return new BalanceItem
                {
                    BalanceType = bank.BalanceType,
                    Entitlement = bank.Entitlement,
                    Taken = bankDays.Where(d => d.Date < date.Date).Sum(d => days ? 1 : d.Minutes),
                    Scheduled = bankDays.Where(d => d.Date >= date.Date).Sum(d => days ? 1 : d.Minutes),
                    ExpiringBalances = bank.ExpiringBalances.Where(e => e.ExpireDate >= date.Date).ToList(),
                };
            }).ToList();
        }

        /// <summary>
        /// The employee's monthly contract and the paid hours of the shifts from the first of
        /// date's month to date; null for an employee without a contract.
        /// </summary>
        public ContractBalanceData GetContractBalance(ActiveSession session, int employeeID, DateTime date)
        {
            ContractRecord contract = Data.Contracts.FirstOrDefault(c => c.EmployeeID == employeeID);
            if (contract == null)
                return null;

            var paid = Data.Activities.Where(a => a.Paid == true).Select(a => a.ActivityID).ToHashSet();
            double minutes = Data.ShiftsOf(employeeID, new DateTime(date.Year, date.Month, 1), date)
                .Sum(s => s.Activities.Where(a => paid.Contains(a.ActivityID)).Sum(a => a.End - a.Start));

            return new ContractBalanceData { EmployeeID = employeeID, MonthlyHours = contract.MonthlyHours, CurrentHours = minutes / 60 };
        }
    }

    /// <summary>
    /// One bank's balance, as the app reads it (ESS.services.Classes.BalanceItem).
    /// </summary>
    public class BalanceItem
    {
        public int BalanceType { get; set; }
        public double Entitlement { get; set; }
        public double Taken { get; set; }
        public double Scheduled { get; set; }
        public List<ExpiringAmount> ExpiringBalances { get; set; }
    }
}
