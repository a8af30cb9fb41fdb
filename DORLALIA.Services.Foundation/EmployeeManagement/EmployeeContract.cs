using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// An employee's contracted hours.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeContract
    {
        /// <summary>
        /// Contracted minutes of the payroll period, set by CalculateBalanceForPayrollPeriod.
        /// </summary>
        public decimal ContractTotal { get; set; }
        /// <summary>
        /// The contract type the minutes are given for; a zone of another type owes none.
        /// </summary>
        public short ContractTypeID { get; set; }
        public decimal MinutesPerWeek { get; set; }

        /// <summary>
        /// Sets ContractTotal to the sum of the period's weekly contract balances. The calculation
        /// and balance dates say when the balance is taken; they do not change it.
        /// </summary>
        public void CalculateBalanceForPayrollPeriod(short contractTypeID, ContractPeriod contractPeriod, DateTime calculationDate, DateTime balanceDate, bool applyMidWeekCalculation)
        {
            decimal contractTotal = 0;

            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                DateTime weekStartDate = contractPeriod.ReconciliationPeriodStart.AddDays(w * 7);
                contractTotal += CalculateContractBalanceForWeek(weekStartDate, weekStartDate.AddDays(6), contractTypeID, contractPeriod, applyMidWeekCalculation);
            }

            ContractTotal = contractTotal;
        }

        /// <summary>
        /// Contracted minutes of a week, counting only its days inside the reconciliation period.
        /// A week with any such day owes the whole week; with applyMidWeekCalculation it owes a
        /// seventh per day, so a week cut after 3 days of a 2100-minute contract owes 900.
        /// </summary>
        public decimal CalculateContractBalanceForWeek(DateTime weekStartDate, DateTime weekEndDate, short contractTypeID, ContractPeriod contractPeriod, bool applyMidWeekCalculation)
        {
            if (contractTypeID != ContractTypeID)
            {
                return 0;
            }

            DateTime firstDay = weekStartDate > contractPeriod.ReconciliationPeriodStart ? weekStartDate : contractPeriod.ReconciliationPeriodStart;
            DateTime lastDay = weekEndDate < contractPeriod.ReconciliationPeriodEnd ? weekEndDate : contractPeriod.ReconciliationPeriodEnd;
            int days = (lastDay - firstDay).Days + 1;

            if (days <= 0)
            {
                return 0;
            }

            return applyMidWeekCalculation ? MinutesPerWeek * days / 7 : MinutesPerWeek;
        }
    }
}
