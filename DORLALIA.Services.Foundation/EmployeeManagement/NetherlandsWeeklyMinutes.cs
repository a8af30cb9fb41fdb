/*
 * Accumulates one week of Netherlands payroll minute totals for a single employee, one day at a
 * time. The caller builds an instance with the week's dates and calls AddToWeeklyMinutes for each
 * day. That call sorts the day's DailyMinutes entries by activity type, may grant a dinner
 * allowance, and asks CalculateDailyMinutes to split minutes into daily overtime and 50, 25 and
 * 100 percent allowance counts. It then adds the day's subtotals to the instance fields.
 * CalculateWeeklyCompensation reads the accumulated minutesWorked, so it gives a whole-week figure
 * only after every day has been added.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// AddToWeeklyMinutes does not compare its date with StartDate or EndDate, so the caller
    /// decides which days belong to the week.
    /// </summary>
    public class NetherlandsWeeklyMinutes
    {
        #region Private Variables

        private DateTime startDate;
        private DateTime endDate;

        private double minutesWorked;              // all regular type minutes worked, including absent, vacation and sick minutes
        private double regularMinutesWorked;       // regular minutes are these shifts worth a day's pay.
        /// <summary>
        /// Grows by worked plus absence-type minutes, minus every Regular or Vacation minute past
        /// the daily threshold; unlike the other totals it has no public property.
        /// </summary>
        private double regularMinutes;             // regular minutes - the shift's minutes minus the extra OT minutes - used for calculating weeklyOT minutes
        /// <summary>
        /// Not assigned in the constructor; it starts at the default of 0 and grows by the
        /// statHolidayMinutes argument of each AddToWeeklyMinutes call.
        /// </summary>
        private double statHolidayMinutes;         // total number of stat holiday minutes
        private double premiumMinutes;             // total number of premium minutes
        private double overtimeMinutes;            // Weekly overtime minutes
        private double dailyOvertimeMinutes;       // Daily overtime minutes
        private double unpaidSickMinutes;          // total number of unpaid sick minutes

        /// <summary>
        /// Recomputed rather than accumulated by CalculateWeeklyCompensation, and negative when
        /// minutesWorked is below the contract balance.
        /// </summary>
        private double compensation108Percent;     // The 108 % compensation minutes that have to be counted against employer
        private double minAndZeroEmployeeHours;    //  number of minutes pertaining to MinAndZeroEmployee 
        private double allowance50PercentMinutes;  // minutes to be paid as 50 percent allowance
        private double allowance25PercentMinutes;  // minutes to be paid as 25 percent allowance
        private double allowance100PercentMinutes; // minutes to be paid as 100 percent allowance
        private int dinnerAllowance;               // number of dinner allowances earned
        #endregion

        #region Public Variables
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public double MinutesWorked
        {
            get { return minutesWorked; }
            set { minutesWorked = value; }
        }

        public double RegularMinutesWorked
        {
            get { return regularMinutesWorked; }
            set { regularMinutesWorked = value; }
        }

        public double StatHolidayMinutes
        {
            get { return statHolidayMinutes; }
            set { statHolidayMinutes = value; }
        }

        public double PremiumMinutes
        {
            get { return premiumMinutes; }
            set { premiumMinutes = value; }
        }
        public double OvertimeMinutes
        {
            get { return overtimeMinutes; }
            set { overtimeMinutes = value; }
        }

        public double DailyOvertimeMinutes
        {
            get { return dailyOvertimeMinutes; }
            set { dailyOvertimeMinutes = value; }
        }
        public double UnpaidSickMinutes
        {
            get { return unpaidSickMinutes; }
            set { unpaidSickMinutes = value; }
        }

        public double Compensation108Percent
        {
            get { return compensation108Percent; }
            set { compensation108Percent = value; }
        }

        public double MinAndZeroEmployeeHours
        {
            get { return minAndZeroEmployeeHours; }
            set { minAndZeroEmployeeHours = value; }
        }

        public double Allowance50PercentMinutes
        {
            get { return allowance50PercentMinutes; }
            set { allowance50PercentMinutes = value; }
        }

        public double Allowance25PercentMinutes
        {
            get { return allowance25PercentMinutes; }
            set { allowance25PercentMinutes = value; }
        }

        public double Allowance100PercentMinutes
        {
            get { return allowance100PercentMinutes; }
            set { allowance100PercentMinutes = value; }
        }

        public int DinnerAllowance
        {
            get { return dinnerAllowance; }
            set { dinnerAllowance = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Starts every minute total at zero, so one instance holds one week; further
        /// AddToWeeklyMinutes calls keep adding to the existing totals unless they are reset
        /// through the properties.
        /// </summary>
        public NetherlandsWeeklyMinutes(DateTime startDate, DateTime endDate)
        {
            this.startDate = startDate;
            this.endDate = endDate;
            this.minutesWorked = 0;
            this.regularMinutesWorked = 0;
            this.regularMinutes = 0;
            this.premiumMinutes = 0;
            this.overtimeMinutes = 0;
            this.dailyOvertimeMinutes = 0;
            this.unpaidSickMinutes = 0;

            this.compensation108Percent = 0;
            this.minAndZeroEmployeeHours = 0;

            this.allowance50PercentMinutes = 0;
            this.allowance25PercentMinutes = 0;
            this.allowance100PercentMinutes = 0;
            this.dinnerAllowance = 0;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Counts the shift minutes in the half-open range from zoneRule.Start up to zoneRule.End,
        /// one minute at a time. For example, a shift from 480 to 600 against a rule from 540 to
        /// 720 gives minutes 540 to 599, so 60. A shift whose End is not after its Start gives 0.
        /// </summary>
        private double GetPremiumMinutesInAShift(DailyMinutes shift, ZoneRule zoneRule)
        {
            double premiumMinutesWorked = 0;
            for (int startMinute = shift.Start; startMinute < shift.End; startMinute++)
            {
                if (zoneRule.Start <= startMinute && zoneRule.End > startMinute)
                {// premium start
                    premiumMinutesWorked++;
                }
            }

            return premiumMinutesWorked;
        }

        /// <summary>
        /// Weighs each bucket by its rate (25 percent by 0.25, 50 percent by 0.5, 100 percent by 1)
        /// and adds the raw minutes of the single heaviest bucket to its total; the others are
        /// dropped. For example, 120, 40 and 10 minutes weigh 30, 20 and 10, so 120 is added to
        /// allowance25PercentMinutes.
        /// </summary>
        private void UpdateAllowanceMinutes(double allowance50PercentMinutesWorked, double allowance25PercentMinutesWorked, double allowance100PercentMinutesWorked)
        {
            double minutes_25 = allowance25PercentMinutesWorked * 0.25;
            double minutes_50 = allowance50PercentMinutesWorked * 0.5;
            double minutes_100 = (double)allowance100PercentMinutesWorked;

            // The first two tests are strict, so a tie between the 25 and 50 percent weights that
            // beats the 100 percent weight passes none of the three tests and adds nothing. For
            // example, 80 and 40 minutes both weigh 20. When all weights are zero, the last branch
            // adds 0.
            if (minutes_25 > minutes_50 && minutes_25 > minutes_100)
            {
                allowance25PercentMinutes += allowance25PercentMinutesWorked;
            }
            else if (minutes_50 > minutes_25 && minutes_50 > minutes_100)
            {
                allowance50PercentMinutes += allowance50PercentMinutesWorked;
            }
            else if (minutes_100 >= minutes_25)
            {
                allowance100PercentMinutes += allowance100PercentMinutesWorked;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Adds one day's minutes to the weekly totals in three stages: first stat holiday minutes
        /// and the dinner allowance, then the allowance buckets from CalculateDailyMinutes, then
        /// the remaining day subtotals. The dinner test treats each entry's Start and End as
        /// minutes of the day, and CalculateDailyMinutes looks up zoneRules by that same minute.
        /// </summary>
        internal void AddToWeeklyMinutes(PayrollEmployee employee, DateTime date, List<DailyMinutes> dailyMinutes, double statHolidayMinutes, Zone zone, Dictionary<int, ZoneRule> zoneRules, ExtendedEmployeeBank employeeBank)
        {
            double tempRegularMinutesWorked = 0;
            double tempBasicPayMinutes = 0;
            double tempUnpaidSickMinutes = 0;
            double tempRegularMinutes = 0;
            double tempMinAndZeroEmployeeHours = 0;

            double dailyOvertimeMinutesWorked = 0;
            double allowanceMinutesWorked = 0;
            double allowance50PercentMinutesWorked = 0;
            double allowance25PercentMinutesWorked = 0;
            double allowance100PercentMinutesWorked = 0;

            // The day's stat holiday minutes count even when dailyMinutes is empty.
            this.statHolidayMinutes += statHolidayMinutes;

            #region regular minutes, basic pay minutes

            // Regular and Holiday entries count as worked. Absent, Vacation, Sick and both unpaid
            // leave types count toward basic pay and the regular subtotal. SickUnpaid is kept
            // apart, and any other activity type adds nothing here.
            foreach (DailyMinutes dm in dailyMinutes)
            {
                switch (dm.ActivityType)
                {
                    case ActivityWorkTypes.Regular:
                    case ActivityWorkTypes.Holiday:
                        tempRegularMinutesWorked += dm.MinutesWorked;
                        break;
                    case ActivityWorkTypes.Absent:
                    case ActivityWorkTypes.Vacation:
                    case ActivityWorkTypes.Sick:
                    case ActivityWorkTypes.LeaveUnpaid:
                    case ActivityWorkTypes.ParentalLeaveUnpaid:
                        tempBasicPayMinutes += dm.MinutesWorked;
                        tempRegularMinutes += dm.MinutesWorked;
                        break;
                    case ActivityWorkTypes.SickUnpaid:
                        tempUnpaidSickMinutes += dm.MinutesWorked;
                        break;
                }
            }

            // Sentinel bounds let the first qualifying entry set both ends of the day's span; if
            // no entry qualifies, the test below fails because Int32.MaxValue is not before 13:30.
            int dinnerStart = Int32.MaxValue;
            int dinnerEnd = Int32.MinValue;

            foreach (DailyMinutes dm in dailyMinutes)
            {
                if (dm.ActivityType == ActivityWorkTypes.Regular || dm.ActivityType == ActivityWorkTypes.Holiday)
                {
                    if (dm.Start < dinnerStart)
                    {
                        // Only entries whose ActivityTypeID is 1 or 2 widen the span, although all
                        // Regular and Holiday entries were counted as worked above.
                        if (dm.ActivityTypeID == 1 || dm.ActivityTypeID == 2)
                        {
                            dinnerStart = dm.Start;
                        }
                    }

                    if (dm.End > dinnerEnd)
                    {
                        if (dm.ActivityTypeID == 1 || dm.ActivityTypeID == 2)
                        {
                            dinnerEnd = dm.End;
                        }
                    }
                }
            }

            // 13 * 60 + 30 is 810 (13:30) and 20 * 60 is 1200 (20:00). A span from 720 to 1200
            // earns one allowance; a span starting at exactly 810, or ending at 1199, does not.
            if (dinnerStart < ((13 * 60) + 30) && dinnerEnd >= (20 * 60))
            {
                dinnerAllowance += 1;
            }


            #endregion

            #region daily overtime minutes
            // Daily overtime is split off only when three conditions hold: the zone threshold is
            // not 24 hours, OvertimeEligible is set and true (null counts as not eligible), and
            // the day's Regular and Holiday minutes strictly exceed the threshold. With a
            // threshold of 8, 481 minutes turns it on and 480 does not.
            bool calculateOvertime = false;

            if (zone.OvertimeThresholdByDay != 24)
            {
                if (employee.OvertimeEligible.HasValue)
                {
                    if (employee.OvertimeEligible.Value)
                    {
                        if (tempRegularMinutesWorked > (zone.OvertimeThresholdByDay * 60))
                        {
                            calculateOvertime = true;
                        }
                    }
                }
            }


            // Runs whether or not overtime applies. The flag only decides whether minutes past the
            // threshold are split off; premium-zone allowances for Regular minutes and the 100
            // percent count for Holiday entries are gathered in both cases.
            CalculateDailyMinutes(
                employee,
                date,
                dailyMinutes,
                zone,
                zoneRules,
                tempRegularMinutesWorked,
                calculateOvertime,

                out dailyOvertimeMinutesWorked,
                out allowance50PercentMinutesWorked,
                out allowance25PercentMinutesWorked,
                out allowance100PercentMinutesWorked,
                out allowanceMinutesWorked
            );

            // CalculateDailyMinutes leaves its 25 percent output at zero, so this assignment makes
            // the day's overtime minutes outside premium zones the 25 percent allowance. The same
            // minutes also go into dailyOvertimeMinutes below.
            allowance25PercentMinutesWorked = dailyOvertimeMinutesWorked;
            allowance25PercentMinutes += allowance25PercentMinutesWorked;
            allowance50PercentMinutes += allowance50PercentMinutesWorked;
            allowance100PercentMinutes += allowance100PercentMinutesWorked;
            #endregion


            #region min and zero hour employees

            // Every status except Auxilary adds worked, stat holiday and absence-type minutes.
            // statHolidayMinutes here is the parameter, which hides the field, so only this day's
            // value is added.
            if (employee.GetEmployeeStatusForDate(date) != (int)EnumEmployeeStatus.Auxilary)
            {
                tempMinAndZeroEmployeeHours += tempRegularMinutesWorked + statHolidayMinutes + tempRegularMinutes;
            }

            #endregion

            // Unpaid sick minutes stay out of minutesWorked. allowanceMinutesWorked holds every
            // Regular or Vacation minute past the daily threshold, so with an 8-hour threshold and
            // 600 Regular minutes, minutesWorked grows by 600 and regularMinutes by 480.
            minutesWorked += tempRegularMinutesWorked + tempBasicPayMinutes;
            regularMinutesWorked += tempRegularMinutesWorked;
            regularMinutes += tempRegularMinutesWorked + tempBasicPayMinutes - allowanceMinutesWorked;
            dailyOvertimeMinutes += dailyOvertimeMinutesWorked;
            unpaidSickMinutes += tempUnpaidSickMinutes;
            minAndZeroEmployeeHours += tempMinAndZeroEmployeeHours;
        }

        /// <summary>
        /// Walks each Regular or Vacation entry one minute at a time, with a single running count
        /// shared across entries, so which minutes land past the threshold depends on list order,
        /// not clock time. A Regular minute found in zoneRules earns a 50 or 100 percent allowance
        /// only when the rule's Multiplier is exactly 1.5 or 2. Holiday entries add their
        /// MinutesWorked to the 100 percent count whole. All outputs start at zero, and the 25
        /// percent output is not raised here.
        /// </summary>
        private void CalculateDailyMinutes(PayrollEmployee employee, DateTime date, List<DailyMinutes> dailyMinutes, Zone zone, Dictionary<int, ZoneRule> zoneRules, double regularMinutesWorked, bool calculateOvertime,
            out double dailyOvertimeMinutesWorked, 
            out double allowance50PercentMinutesWorked,
            out double allowance25PercentMinutesWorked,
            out double allowance100PercentMinutesWorked,
            out double totalDailyOvertimeMinutesWorked
            )
        {
            dailyOvertimeMinutesWorked = 0;
            allowance50PercentMinutesWorked = 0;
            allowance25PercentMinutesWorked = 0;
            allowance100PercentMinutesWorked = 0;
            totalDailyOvertimeMinutesWorked = 0;

            try
            {
                #region Local Variables
                
                // The zone threshold is in hours and the running count is in minutes. The count
                // covers Regular and Vacation minutes, while the calculateOvertime flag was
                // decided from Regular and Holiday minutes.
                double overtimeMinutesThreshold = zone.OvertimeThresholdByDay * 60;
                double runningMinutesWorkedCounter = 0;

                #endregion

                if (calculateOvertime)
                {
                    foreach (DailyMinutes dailyMinute in dailyMinutes)
                    {
                        if (dailyMinute.ActivityType == ActivityWorkTypes.Regular || dailyMinute.ActivityType == ActivityWorkTypes.Vacation)
                        {
                            // calculate overtime minutes
                            for (int startMinute = dailyMinute.Start; startMinute < dailyMinute.End; startMinute++)
                            {
                                // Incremented before the test, so with a threshold of 480 the
                                // 481st minute is the first overtime minute.
                                runningMinutesWorkedCounter = runningMinutesWorkedCounter + 1;

                                // Past the threshold, every minute adds to the total returned as
                                // allowanceMinutesWorked. A Regular minute in a 1.5 or 2 zone then
                                // goes to the allowance count instead of daily overtime, while a
                                // Vacation minute always goes to daily overtime.
                                if (runningMinutesWorkedCounter > overtimeMinutesThreshold)
                                {
                                    // daily total overtime
                                    totalDailyOvertimeMinutesWorked++;

                                    if (dailyMinute.ActivityType == ActivityWorkTypes.Regular)
                                    {
                                        // if inside premium rule, this is considered an allowance
                                        if (zoneRules != null && zoneRules.ContainsKey(startMinute))
                                        {
                                            if (zoneRules[startMinute].Multiplier == 1.5)
                                            {
                                                allowance50PercentMinutesWorked++;
                                            }
                                            else if (zoneRules[startMinute].Multiplier == 2)
                                            {
                                                allowance100PercentMinutesWorked++;
                                            }
                                        }
                                        else
                                        {
                                            dailyOvertimeMinutesWorked++;
                                        }
                                    }
                                    else if (dailyMinute.ActivityType == ActivityWorkTypes.Vacation)
                                    {
                                        dailyOvertimeMinutesWorked++;
                                    }
                                }
                                else
                                {
                                    // Before the threshold, premium-zone Regular minutes still
                                    // earn their allowance; Vacation minutes earn nothing.
                                    if (dailyMinute.ActivityType == ActivityWorkTypes.Regular && zoneRules != null && zoneRules.ContainsKey(startMinute))
                                    {
                                        if (zoneRules[startMinute].Multiplier == 1.5)
                                        {
                                            allowance50PercentMinutesWorked++;
                                        }
                                        else if (zoneRules[startMinute].Multiplier == 2)
                                        {
                                            allowance100PercentMinutesWorked++;
                                        }
                                    }
                                }
                            }
                        }
                        else if (dailyMinute.ActivityType == ActivityWorkTypes.Holiday)
                        {
                            // Holiday minutes go in as one block outside the running count, so
                            // they never push other minutes past the threshold.
                            allowance100PercentMinutesWorked += dailyMinute.MinutesWorked;
                        }
                    }
                }
                else
                {
                    // Without overtime, only premium-zone allowances and Holiday minutes are
                    // counted, and the overtime outputs stay zero.
                    foreach (DailyMinutes dailyMinute in dailyMinutes)
                    {
                        if (dailyMinute.ActivityType == ActivityWorkTypes.Regular || dailyMinute.ActivityType == ActivityWorkTypes.Vacation)
                        {
                            // calculate overtime minutes
                            for (int startMinute = dailyMinute.Start; startMinute < dailyMinute.End; startMinute++)
                            {
                                runningMinutesWorkedCounter = runningMinutesWorkedCounter + 1;

                                if (dailyMinute.ActivityType == ActivityWorkTypes.Regular && zoneRules != null && zoneRules.ContainsKey(startMinute))
                                {
                                    if (zoneRules[startMinute].Multiplier == 1.5)
                                    {
                                        allowance50PercentMinutesWorked++;
                                    }
                                    else if (zoneRules[startMinute].Multiplier == 2)
                                    {
                                        allowance100PercentMinutesWorked++;
                                    }
                                }
                            }
                        }
                        else if (dailyMinute.ActivityType == ActivityWorkTypes.Holiday)
                        {
                            allowance100PercentMinutesWorked += dailyMinute.MinutesWorked;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resets compensation108Percent to 0. It is then recomputed only when a contract is given
        /// and the employee's status on weekStartDate is Auxilary: minutesWorked minus the balance
        /// the contract returns for the week. For example, 2400 minutes worked against a balance of
        /// 2100 gives 300; any other status or a null contract leaves 0.
        /// </summary>
        internal void CalculateWeeklyCompensation(PayrollEmployee employee, DateTime weekStartDate, DateTime weekEndDate, EmployeeContract employeeContract, short contractTypeID, ContractPeriod contractPeriod)
        {
            compensation108Percent = 0;

            int currentStatus = employee.GetEmployeeStatusForDate(weekStartDate);

            if (employeeContract != null && currentStatus == (int)EnumEmployeeStatus.Auxilary)
            {
                decimal contractBalanceMinutes = 0;
                contractBalanceMinutes = employeeContract.CalculateContractBalanceForWeek(weekStartDate, weekEndDate, contractTypeID, contractPeriod, false);

                compensation108Percent = (double)((decimal)minutesWorked - contractBalanceMinutes);
            }
        }
        #endregion
    }
}
