/*
 * Accumulates one week of UK and Ireland payroll minute totals for a single employee. The caller
 * builds an instance with the week's dates and whether Ireland Sunday rules apply, then calls
 * AddToWeeklyMinutes for each day. That call sorts the day's entries by activity type, pays sick
 * minutes out of employee.RunningSickBalance, moves any excess to unpaid sick, and adds the day's
 * subtotals to the fields. CalculateWeeklyOT reads the accumulated regularMinutes, so it gives a
 * whole-week figure only after every day is added. The sick balance lives on the employee object,
 * so each call lowers what later calls can pay.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    public class UKAndIrelandWeeklyMinutes
    {
        #region Private Variables
        
        private DateTime startDate;
        private DateTime endDate;
        private double minutesWorked;              // all regular type minutes worked
        /// <summary>
        /// Grows in step with minutesWorked and has no public property. CalculateWeeklyOT compares
        /// it with the weekly threshold, so paid vacation, paid sick and Absent minutes count
        /// toward weekly overtime.
        /// </summary>
        private double regularMinutes;             // regular minutes minus the extra OT minutes - used for calculating weeklyOT minutes
        private double statHolidayMinutes;         // total number of stat holiday minutes
        private double premiumMinutes;             // total number of premium minutes
        /// <summary>
        /// On an Ireland Sunday for a premium-eligible employee, the day adds nothing here; its
        /// Regular minutes go to sundayPremiumMinutes instead.
        /// </summary>
        private double basicPayMinutes;            // total number of pay of minutes for basic pay
        private double weeklyOTMinutes;            // Weekly overtime minutes
        private double bankHolidayWorkedMinutes;   // total bank holiday work minutes
        private double paidVacationMinutes;        // total paid vacation minutes
        private double paidSickMinutes;            // paid sick minutes
        private double unpaidSickMinutes;          // total number of unpaid sick minutes
        private double unpaidLeaveMinutes;         // total number of unpaid leave minutes
        private double unpaidParentalLeaveMinutes; // total number of unpaid parental leave minutes
        private double sundayPremiumMinutes;       // Total number of sunday premium minutes
        /// <summary>
        /// Filled from MaternalLeave entries and kept out of minutesWorked.
        /// </summary>
        private double maternalLeaveMinutes;

        /// <summary>
        /// Read only in AddToWeeklyMinutes, together with the day of week and PremiumEligible.
        /// </summary>
        private bool isIrelandMinutes;             // ireland employees have a weekly minutes - to calculate sunday premium
        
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

        public double BasicPayMinutes
        {
            get { return basicPayMinutes; }
            set { basicPayMinutes = value; }
        }

        public double WeeklyOTMinutes
        {
            get { return weeklyOTMinutes; }
            set { weeklyOTMinutes = value; }
        }

        public double BankHolidayWorkedMinutes
        {
            get { return bankHolidayWorkedMinutes; }
            set { bankHolidayWorkedMinutes = value; }
        }

        public double PaidVacationMinutes
        {
            get { return paidVacationMinutes; }
            set { paidVacationMinutes = value; }
        }

        public double PaidSickMinutes
        {
            get { return paidSickMinutes; }
            set { paidSickMinutes = value; }
        }

        public double UnpaidSickMinutes
        {
            get { return unpaidSickMinutes; }
            set { unpaidSickMinutes = value; }
        }

        public double UnpaidLeaveMinutes
        {
            get { return unpaidLeaveMinutes; }
            set { unpaidLeaveMinutes = value; }
        }

        public double UnpaidParentalLeaveMinutes
        {
            get { return unpaidParentalLeaveMinutes; }
            set { unpaidParentalLeaveMinutes = value; }
        }

        public double SundayPremiumMinutes
        {
            get { return sundayPremiumMinutes; }
            set { sundayPremiumMinutes = value; }
        }

        public double MaternalLeaveMinutes
        {
            get { return maternalLeaveMinutes; }
            set { maternalLeaveMinutes = value; }
        }

        public bool IsIrelandMinutes
        {
            get { return isIrelandMinutes; }
            set { isIrelandMinutes = value; }
        }
        
        #endregion

        #region Constructor

        /// <summary>
        /// Starts every minute total at zero; statHolidayMinutes is not assigned and starts at the
        /// default of 0.
        /// </summary>
        public UKAndIrelandWeeklyMinutes(DateTime startDate, DateTime endDate, bool isIrelandMinutes)
        {
            this.startDate = startDate;
            this.endDate = endDate;
            this.minutesWorked = 0;
            this.regularMinutes = 0;
            this.premiumMinutes = 0;
            this.basicPayMinutes = 0;
            this.weeklyOTMinutes = 0;
            this.bankHolidayWorkedMinutes = 0;
            this.paidVacationMinutes = 0;
            this.paidSickMinutes = 0;
            this.unpaidSickMinutes = 0;
            this.unpaidLeaveMinutes = 0;
            this.unpaidParentalLeaveMinutes = 0;
            this.sundayPremiumMinutes = 0;
            this.maternalLeaveMinutes = 0;

            this.isIrelandMinutes = isIrelandMinutes;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Counts shift minutes in the half-open range from zoneRule.Start up to zoneRule.End. For
        /// example, a shift from 1020 to 1200 against a rule from 1080 to 1440 gives 120.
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

        #endregion

        #region Internal Methods

        /// <summary>
        /// Adds one day's minutes to the weekly totals. Entries are first sorted into local
        /// subtotals, then paid sick minutes are checked against the employee's sick balance. Only
        /// after that are the subtotals added to the fields, so the sick excess is already known
        /// when minutesWorked, regularMinutes and basicPayMinutes are updated.
        /// </summary>
        internal void AddToWeeklyMinutes(PayrollEmployee employee, DateTime date, List<DailyMinutes> dailyMinutes, double statHolidayMinutes, Zone zone, Dictionary<int, ZoneRule> zoneRules, ExtendedEmployeeBank employeeBank)
        {
            double tempRegularMinutesWorked = 0;
            double tempBasicPayMinutes = 0;
            double tempBankHolidayWorkedMinutes = 0;
            double tempPaidVacationMinutes = 0;
            double tempPaidSickMinutes = 0;
            double tempUnpaidSickMinutes = 0;
            double tempUnpaidLeaveMinutes = 0;
            double tempUnpaidParentalLeaveMinutes = 0;
            double tempUnpaidMaternalLeaveMinutes = 0;


            this.statHolidayMinutes += statHolidayMinutes;

            // Regular, Absent, Vacation and Sick all count as regular minutes. Regular also counts
            // toward basic pay, Vacation as paid vacation and Sick as paid sick, while Absent has
            // no subtotal of its own. Types with no case add nothing.
            foreach (DailyMinutes dailyMinute in dailyMinutes)
            {
                switch (dailyMinute.ActivityType)
                {
                    case (ActivityWorkTypes.Regular):                // Regular Hours
                    case (ActivityWorkTypes.Absent):                 // Absent
                    case (ActivityWorkTypes.Vacation):               // Paid Vacation
                    case (ActivityWorkTypes.Sick):                   // Sick Minutes
                        {
                            tempRegularMinutesWorked += dailyMinute.MinutesWorked;

                            if (dailyMinute.ActivityType == ActivityWorkTypes.Regular)
                            {
                                tempBasicPayMinutes += dailyMinute.MinutesWorked;
                            }
                            else if (dailyMinute.ActivityType == ActivityWorkTypes.Vacation)
                            {
                                tempPaidVacationMinutes += dailyMinute.MinutesWorked;
                            }
                            else if (dailyMinute.ActivityType == ActivityWorkTypes.Sick)
                            {
                                tempPaidSickMinutes += dailyMinute.MinutesWorked;
                            }
                            break;
                        }
                    case (ActivityWorkTypes.Holiday):                // Stat Holiday
                        {
                            // Together with the reset after the loop, this gives two outcomes. An
                            // employee whose StatEligible is null or false has Holiday minutes
                            // counted as regular work and none as bank holiday worked. A
                            // stat-eligible employee gets them only as bank holiday worked.
                            if (!employee.StatEligible.HasValue || !employee.StatEligible.Value)
                            {
                                tempRegularMinutesWorked += dailyMinute.MinutesWorked;
                            }
                            tempBankHolidayWorkedMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case (ActivityWorkTypes.SickUnpaid):             // Unpaid Sick Minutes
                        {
                            tempUnpaidSickMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case (ActivityWorkTypes.LeaveUnpaid):             // Unpaid leave Minutes
                        {
                            tempUnpaidLeaveMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case (ActivityWorkTypes.ParentalLeaveUnpaid):     // Unpaid Parental leave Minutes
                        {
                            tempUnpaidParentalLeaveMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                    case (ActivityWorkTypes.MaternalLeave):            // Maternal Leave Minutes
                        {
                            tempUnpaidMaternalLeaveMinutes += dailyMinute.MinutesWorked;
                            break;
                        }
                }
            }
            if (!employee.StatEligible.HasValue || !employee.StatEligible.Value)
            {
                tempBankHolidayWorkedMinutes = 0;
            }

            // Paid sick minutes are covered by RunningSickBalance as far as it goes, and the
            // excess moves to unpaid sick. With a balance of 300 and 480 sick minutes, 300 stay
            // paid, 180 move and the balance drops to 0. With a balance of 600, all 480 stay paid
            // and 120 remain. With a balance of 0 or below, all 480 move and the balance is
            // untouched.
            double sickMinutesToBePayroll = 0;
            if (tempPaidSickMinutes > 0)
            {
                double currentSickMinutesBanked = employee.RunningSickBalance; //in minutes

                if (currentSickMinutesBanked > 0)
                {
                    if (tempPaidSickMinutes >= currentSickMinutesBanked)
                    {
                        sickMinutesToBePayroll = tempPaidSickMinutes - currentSickMinutesBanked;
                        tempPaidSickMinutes = currentSickMinutesBanked;
                        employee.RunningSickBalance -= currentSickMinutesBanked;
                    }
                    else if (tempPaidSickMinutes < currentSickMinutesBanked)
                    {
                        sickMinutesToBePayroll = 0;
                        employee.RunningSickBalance -= tempPaidSickMinutes;
                    }
                }
                else
                {
                    sickMinutesToBePayroll = tempPaidSickMinutes;
                    tempPaidSickMinutes = 0;
                }
            }


            // The sick excess leaves the worked and regular totals and joins unpaid sick. For
            // example, 420 Regular and 480 Sick minutes with a balance of 300 give 900 regular
            // minutes, 300 paid sick and 180 excess, so minutesWorked grows by 720 and basic pay
            // by 420.
            minutesWorked += tempRegularMinutesWorked - sickMinutesToBePayroll;
            regularMinutes += tempRegularMinutesWorked - sickMinutesToBePayroll;
            bankHolidayWorkedMinutes += tempBankHolidayWorkedMinutes;
            paidVacationMinutes += tempPaidVacationMinutes;
            paidSickMinutes += tempPaidSickMinutes;
            unpaidSickMinutes += tempUnpaidSickMinutes + sickMinutesToBePayroll;
            unpaidLeaveMinutes += tempUnpaidLeaveMinutes;
            unpaidParentalLeaveMinutes += tempUnpaidParentalLeaveMinutes;
            maternalLeaveMinutes += tempUnpaidMaternalLeaveMinutes;

            // if this is Ireland and the employee is premium eligible, keep track of the sundayPremiumMinutes
            if (date.DayOfWeek == DayOfWeek.Sunday && isIrelandMinutes && employee.PremiumEligible.HasValue && employee.PremiumEligible.Value)
            {
                // tempBasicPayMinutes holds only Regular minutes. On this branch, Absent and
                // non-stat Holiday minutes reach neither Sunday premium nor basic pay, though they
                // are still in minutesWorked.
                sundayPremiumMinutes += tempBasicPayMinutes;
            }
            else
            {// otherwise, add to basic pay.
                // Regular and Absent minutes, plus Holiday minutes for employees who are not stat
                // eligible, after taking out paid vacation, the paid part of sick and the sick
                // excess moved to unpaid sick.
                basicPayMinutes += tempRegularMinutesWorked - tempPaidVacationMinutes - tempPaidSickMinutes - sickMinutesToBePayroll;
            }
        }

        /// <summary>
        /// Sets weeklyOTMinutes to the regularMinutes above the weekly threshold, times
        /// OverTimeMultiplier. For example, a 40-hour threshold (2400 minutes), 2700 regular
        /// minutes and a multiplier of 1.5 give 450. The value is assigned, not added, so repeated
        /// calls give the same result. A threshold of 168 hours, a null or false OvertimeEligible,
        /// or regularMinutes not above the threshold leave weeklyOTMinutes at its current value,
        /// which is 0 unless set through the property.
        /// </summary>
        internal void CalculateWeeklyOT(PayrollEmployee employee, DateTime currentWeekStartDate, DateTime currentWeekEndDate, Zone zone)
        {
            employee.GetEmployeeStatusForDate(currentWeekStartDate);

            if (zone.OvertimeThresholdByWeek != 168)
            {
                if (employee.OvertimeEligible.HasValue)
                {
                    if (employee.OvertimeEligible.Value)
                    {
                        if (regularMinutes > (zone.OvertimeThresholdByWeek * 60))
                        {
                            weeklyOTMinutes = (regularMinutes - (zone.OvertimeThresholdByWeek * 60)) * zone.OverTimeMultiplier;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
