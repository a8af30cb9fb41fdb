using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Weekly totals for Germany. Worked minutes inside a zone premium window count as night work
    /// and worked Sunday minutes as Sunday premium; the week is then held against the zone's weekly
    /// overtime threshold and against the contract.
    /// </summary>
    public class DEWeeklyMinutes
    {
        #region Private Variables

        private double statHolidayMinutes;         // stat holiday minutes, counted against the contract

        #endregion

        #region Public Variables

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double MinutesWorked { get; set; }              // worked, paid vacation and paid sick minutes
        public double BasicPayMinutes { get; set; }            // worked and absent minutes
        public double WeeklyOTMinutes { get; set; }            // minutes past the weekly threshold, multiplied
        public double WeeklyContractMinutes { get; set; }      // minutes over (or under) the week's contract
        public double BankHolidayWorkedMinutes { get; set; }
        public double SundayPremiumMinutes { get; set; }
        public double NightWorkMinutes { get; set; }
        public double PaidVacationMinutes { get; set; }
        public double PaidSickMinutes { get; set; }
        public double UnpaidSickMinutes { get; set; }
        public double UnpaidLeaveMinutes { get; set; }
        public double UnpaidParentalLeaveMinutes { get; set; }
        public double WorkProhibitionMinutes { get; set; }

        #endregion

        #region Constructor

        public DEWeeklyMinutes(DateTime startDate, DateTime endDate)
        {
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Folds one day into the totals. Holiday entries are minutes worked on a bank holiday.
        /// </summary>
        internal void AddToWeeklyMinutes(PayrollEmployee employee, DateTime date, List<DailyMinutes> dailyMinutes, double statHolidayMinutes, Zone zone, Dictionary<int, ZoneRule> zoneRules, ExtendedEmployeeBank employeeBank)
        {
            this.statHolidayMinutes += statHolidayMinutes;

            foreach (DailyMinutes dailyMinute in dailyMinutes)
            {
                switch (dailyMinute.ActivityType)
                {
                    case ActivityWorkTypes.Absent:
                        {
                            MinutesWorked += dailyMinute.MinutesWorked;
                            BasicPayMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.Regular:
                    case ActivityWorkTypes.Holiday:
                        {
                            MinutesWorked += dailyMinute.MinutesWorked;
                            BasicPayMinutes += dailyMinute.MinutesWorked;
                            NightWorkMinutes += dailyMinute.GetPremiumMinutes(zoneRules);

                            if (dailyMinute.ActivityType == ActivityWorkTypes.Holiday)
                            {
                                BankHolidayWorkedMinutes += dailyMinute.MinutesWorked;
                            }

                            if (date.DayOfWeek == DayOfWeek.Sunday && employee.PremiumEligible.HasValue && employee.PremiumEligible.Value)
                            {
                                SundayPremiumMinutes += dailyMinute.MinutesWorked;
                            }
                            break;
                        }
                    case ActivityWorkTypes.Vacation:
                        {
                            MinutesWorked += dailyMinute.MinutesWorked;
                            PaidVacationMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.Sick:
                        {
                            MinutesWorked += dailyMinute.MinutesWorked;
                            PaidSickMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.SickUnpaid:
                        {
                            UnpaidSickMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.LeaveUnpaid:
                        {
                            UnpaidLeaveMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.ParentalLeaveUnpaid:
                        {
                            UnpaidParentalLeaveMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case ActivityWorkTypes.WorkProhibition:
                        {
                            WorkProhibitionMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// An employee with an hours cap (students) is paid for at most that many hours a week;
        /// the minutes past it come off minutes worked and basic pay.
        /// </summary>
        internal void CapStudentMinutes(PayrollEmployee employee, DateTime weekStartDate)
        {
            if (employee.HoursCap.HasValue && MinutesWorked > employee.HoursCap.Value * 60)
            {
                double minutesOverCap = MinutesWorked - (employee.HoursCap.Value * 60);

                MinutesWorked -= minutesOverCap;
                BasicPayMinutes = Math.Max(BasicPayMinutes - minutesOverCap, 0);
            }
        }

        /// <summary>
        /// Weekly overtime is the minutes past the zone's weekly threshold times its overtime
        /// multiplier, for eligible employees. The contract minutes are the week's minutes plus
        /// stat holiday minutes less the contract's (days outside the period owe nothing); they
        /// carry the running balance on, which starts from the initial balance in the first week.
        /// </summary>
        internal void CalculateWeeklyOTAndContract(PayrollEmployee employee, EmployeeContract employeeContract, DateTime currentWeekStartDate, DateTime currentWeekEndDate, Zone zone, ContractPeriod contractPeriod, bool isFirstWeek, decimal initialContractBalance, ref decimal runningBalance)
        {
            if (zone.OvertimeThresholdByWeek != Constants.NullOvertimeThresholdByWeek && employee.OvertimeEligible.HasValue && employee.OvertimeEligible.Value)
            {
                if (MinutesWorked > (zone.OvertimeThresholdByWeek * 60))
                {
                    WeeklyOTMinutes = (MinutesWorked - (zone.OvertimeThresholdByWeek * 60)) * zone.OverTimeMultiplier;
                }
            }

            if (isFirstWeek)
            {
                runningBalance = initialContractBalance;
            }

            if (employeeContract != null)
            {
                decimal contractMinutes = employeeContract.CalculateContractBalanceForWeek(currentWeekStartDate, currentWeekEndDate, zone.ContractTypeID, contractPeriod, true);

                WeeklyContractMinutes = MinutesWorked + statHolidayMinutes - (double)contractMinutes;
                runningBalance += (decimal)WeeklyContractMinutes;
            }
        }

        #endregion
    }
}
