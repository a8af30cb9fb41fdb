/*
 * Accumulates one employee's minutes over one week of a payroll run. AddToWeeklyMinutes is called
 * once per day and only ever adds to the totals, so each instance should hold one week and each
 * day should be added once. CalculateWeeklyContract then compares the week's paid minutes with the
 * contract and carries a balance, shared between weeks through a ref argument. It reads
 * AdditionalMinutes, so it is meaningful only after every day of the week has been added.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Weekly totals for Selvevo. Paid minutes (worked, paid leave, stat holiday) are the
    /// additional minutes held against the contract; all minutes add the unpaid sick ones. Worked
    /// minutes are also the zero contract minutes, those inside a zone premium window at rate 2.
    /// </summary>
    public class SelvevoWeeklyMinutes
    {
        #region Public Variables

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double MinutesWorked { get; set; }                    // worked minutes, bank holidays included
        public double AdditionalMinutes { get; set; }                // paid minutes
        public double AllMinutes { get; set; }                       // paid and unpaid minutes
        public double WeeklyContractMinutes { get; set; }            // paid minutes over (or under) the week's contract
        /// <summary>
        /// Grows by the same worked minutes as MinutesWorked, from Regular and Holiday activities
        /// only.
        /// </summary>
        public double HoursZeroContractMinutes { get; set; }
        public double HoursZeroContractRate2Minutes { get; set; }
        public double MiscPayMinutes { get; set; }                   // non productive minutes
        public double JuryServiceMinutes { get; set; }
        /// <summary>
        /// Paid sick time; UnpaidSickMinutes and LongTermSickMinutes below are unpaid, so they
        /// reach AllMinutes but not AdditionalMinutes.
        /// </summary>
        public double SickMinutes { get; set; }
        public double UnpaidSickMinutes { get; set; }
        public double LongTermSickMinutes { get; set; }

        #endregion

        #region Constructor

        public SelvevoWeeklyMinutes(DateTime startDate, DateTime endDate)
        {
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Folds one day's activities into the totals. Activity types the switch does not list add
        /// to no total at all. Example: 480 regular minutes and 120 unpaid sick minutes, with no
        /// stat holiday, give MinutesWorked +480, AdditionalMinutes +480 and AllMinutes +600.
        /// </summary>
        internal void AddToWeeklyMinutes(PayrollEmployee employee, DateTime date, List<DailyMinutes> dailyMinutes, double statHolidayMinutes, Zone zone, Dictionary<int, ZoneRule> zoneRules)
        {
            // Day sums start from the stat holiday minutes, so they count as paid even on a day
            // with no activities; the weekly totals take them only after the loop.
            double paidMinutes = statHolidayMinutes;
            double unpaidMinutes = 0;

            foreach (DailyMinutes dailyMinute in dailyMinutes)
            {
                switch (dailyMinute.ActivityType)
                {
                    case ActivityWorkTypes.Regular:
                    // Work on a holiday counts exactly like regular work, including the zero
                    // contract and rate 2 totals.
                    case ActivityWorkTypes.Holiday:
                        {
                            MinutesWorked += dailyMinute.MinutesWorked;
                            HoursZeroContractMinutes += dailyMinute.MinutesWorked;
                            HoursZeroContractRate2Minutes += dailyMinute.GetPremiumMinutes(zoneRules);
                            paidMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    // Vacation is paid but has no total of its own, so it shows only in
                    // AdditionalMinutes and AllMinutes.
                    case ActivityWorkTypes.Vacation:
                        {
                            paidMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.Sick:
                        {
                            SickMinutes += dailyMinute.MinutesWorked;
                            paidMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.JuryService:
                        {
                            JuryServiceMinutes += dailyMinute.MinutesWorked;
                            paidMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.NonProductive:
                        {
                            MiscPayMinutes += dailyMinute.MinutesWorked;
                            paidMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    // The two unpaid kinds raise AllMinutes only, so they never count against the
                    // contract.
                    case ActivityWorkTypes.SickUnpaid:
                        {
                            UnpaidSickMinutes += dailyMinute.MinutesWorked;
                            unpaidMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.LongTermSick:
                        {
                            LongTermSickMinutes += dailyMinute.MinutesWorked;
                            unpaidMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                }
            }

            AdditionalMinutes += paidMinutes;
            AllMinutes += paidMinutes + unpaidMinutes;
        }

        /// <summary>
        /// The week's paid minutes less its contract minutes carry the running balance on, which
        /// starts from the initial balance in the first week. Without a contract nothing is owed.
        /// </summary>
        internal void CalculateWeeklyContract(PayrollEmployee employee, EmployeeContract employeeContract, DateTime currentWeekStartDate, DateTime currentWeekEndDate, Zone zone, ContractPeriod contractPeriod, bool isFirstWeek, decimal initialContractBalance, ref decimal runningBalance)
        {
            // The first week replaces whatever balance came in with the stored starting balance;
            // later weeks add to the caller's value. This runs before the contract check, so a
            // first week without a contract still resets it.
            if (isFirstWeek)
            {
                runningBalance = initialContractBalance;
            }

            // With no contract, WeeklyContractMinutes keeps its value (0 on a new instance) and
            // the balance is not changed.
            if (employeeContract != null)
            {
                // zone must not be null here, since its ContractTypeID is read.
                decimal contractMinutes = employeeContract.CalculateContractBalanceForWeek(currentWeekStartDate, currentWeekEndDate, zone.ContractTypeID, contractPeriod, false);

                // Example: 2400 paid minutes against 2250 contract minutes give 150, taking a
                // running balance of 300 to 450; a short week gives a negative value and lowers
                // it.
                WeeklyContractMinutes = AdditionalMinutes - (double)contractMinutes;
                runningBalance += (decimal)WeeklyContractMinutes;
            }
        }

        #endregion
    }
}
