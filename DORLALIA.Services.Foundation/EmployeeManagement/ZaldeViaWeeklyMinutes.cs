using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Weekly totals for ZaldeVia. Worked minutes inside a zone premium window earn the weekday,
    /// Saturday or Sunday allowance of their day; each kind of leave has its own total; worked
    /// minutes over the contract are overtime, past the zone's weekly threshold overtime 2.
    /// </summary>
    public class ZaldeViaWeeklyMinutes
    {
        #region Public Variables

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public double MinutesWorked { get; set; }
        public double WeekdayAllowanceMinutes { get; set; }
        public double SaturdayAllowanceMinutes { get; set; }
        public double SundayAllowanceMinutes { get; set; }
        public double HolidayMinutes { get; set; }             // minutes worked on and stat minutes of a public holiday
        public double OvertimeMinutes { get; set; }
        public double Overtime2Minutes { get; set; }
        public double SickMinutes { get; set; }
        public double AnnualLeaveMinutes { get; set; }
        public double TimeInLieuAccruedMinutes { get; set; }
        public double TimeInLieuTakenMinutes { get; set; }
        public double CompassionateLeaveMinutes { get; set; }
        public double ParentalLeaveMinutes { get; set; }
        public double LongServiceLeaveMinutes { get; set; }
        public double JuryDutyMinutes { get; set; }
        public double LeaveWithoutPayMinutes { get; set; }
        public double MeetingMinutes { get; set; }
        public double CompensationLeaveMinutes { get; set; }
        public double OtherLeaveMinutes { get; set; }

        #endregion

        #region Constructor

        public ZaldeViaWeeklyMinutes(DateTime startDate, DateTime endDate)
        {
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Folds one day into the totals. The day's shift counts reach the export through the
        /// accumulator's MealAllowance, OpenDuty and CloseDuty, not through the week.
        /// </summary>
        internal void AddToWeeklyMinutes(PayrollEmployee employee, DateTime date, List<DailyMinutes> dailyMinutes, double statHolidayMinutes, Zone zone, Dictionary<int, ZoneRule> zoneRules, Dictionary<DateTime, ZaldeViaShiftInfo> shiftInfo)
        {
            HolidayMinutes += statHolidayMinutes;

            foreach (DailyMinutes dailyMinute in dailyMinutes)
            {
                double minutes = dailyMinute.MinutesWorked;

                switch (dailyMinute.ActivityType)
                {
                    case ActivityWorkTypes.Regular:
                        {
                            MinutesWorked += minutes;

                            double allowanceMinutes = dailyMinute.GetPremiumMinutes(zoneRules);
                            if (date.DayOfWeek == DayOfWeek.Saturday)
                            {
                                SaturdayAllowanceMinutes += allowanceMinutes;
                            }
                            else if (date.DayOfWeek == DayOfWeek.Sunday)
                            {
                                SundayAllowanceMinutes += allowanceMinutes;
                            }
                            else
                            {
                                WeekdayAllowanceMinutes += allowanceMinutes;
                            }
                            break;
                        }
                    case ActivityWorkTypes.Holiday: HolidayMinutes += minutes; break;
                    case ActivityWorkTypes.Sick: SickMinutes += minutes; break;
                    case ActivityWorkTypes.AnnualLeave: AnnualLeaveMinutes += minutes; break;
                    case ActivityWorkTypes.TimeInLieuAccrued: TimeInLieuAccruedMinutes += minutes; break;
                    case ActivityWorkTypes.TimeInLieuTaken: TimeInLieuTakenMinutes += minutes; break;
                    case ActivityWorkTypes.CompassionateLeave: CompassionateLeaveMinutes += minutes; break;
                    case ActivityWorkTypes.ParentalLeave: ParentalLeaveMinutes += minutes; break;
                    case ActivityWorkTypes.LongServiceLeave: LongServiceLeaveMinutes += minutes; break;
                    case ActivityWorkTypes.JuryService: JuryDutyMinutes += minutes; break;
                    case ActivityWorkTypes.LeaveWithoutPay: LeaveWithoutPayMinutes += minutes; break;
                    case ActivityWorkTypes.Meetings: MeetingMinutes += minutes; break;
                    case ActivityWorkTypes.CompensationLeave: CompensationLeaveMinutes += minutes; break;
                    case ActivityWorkTypes.OtherLeave: OtherLeaveMinutes += minutes; break;
                }
            }
        }

        /// <summary>
        /// Worked minutes less the week's contract minutes carry the running balance on. Of the
        /// minutes over the contract, those past the zone's weekly threshold are overtime 2, the
        /// rest overtime. Without a contract nothing is owed.
        /// </summary>
        internal void CalculateWeeklyContract(PayrollEmployee employee, EmployeeContract employeeContract, DateTime currentWeekStartDate, DateTime currentWeekEndDate, Zone zone, ContractPeriod contractPeriod, ref decimal runningBalance)
        {
            if (employeeContract == null)
            {
                return;
            }

            double contractMinutes = (double)employeeContract.CalculateContractBalanceForWeek(currentWeekStartDate, currentWeekEndDate, zone.ContractTypeID, contractPeriod, false);
            double minutesOverContract = MinutesWorked - contractMinutes;

            runningBalance += (decimal)minutesOverContract;

            if (minutesOverContract > 0)
            {
                Overtime2Minutes = Math.Max(MinutesWorked - Math.Max(zone.OvertimeThresholdByWeek * 60, contractMinutes), 0);
                OvertimeMinutes = minutesOverContract - Overtime2Minutes;
            }
        }

        #endregion
    }
}
