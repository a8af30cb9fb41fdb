/*
 * Collects one employee's daily activity minutes, clock punches, statutory holiday minutes and
 * shift counters, then turns them into payroll export figures for five regional rule sets. Callers
 * first fill the daily data with the Add methods and set Zone, ContractPeriod and
 * EmployeeContract. They then call one Calculate…TotalValues method, which splits the
 * reconciliation period into 7-day weeks and feeds each day's minutes and per-minute zone rules
 * into a region-specific weekly object stored under a 1-based week number. A matching
 * Get…PayrollExportValues or Update…ContractBalance method then sums those weekly objects into out
 * parameters or a shared balance dictionary. runningBalance is shared state: the DE, Selvevo and
 * ZaldeVia weekly steps pass it by reference from week to week, and the ZaldeVia export reads it
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Base;
using DORLALIA.Services.Foundation.Base.Company;
using DORLALIA.Services.Foundation.Base.Estate;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Holds all per-employee inputs and results for one payroll reconciliation period; one
    /// instance per employee, with no locking, so it is meant to be filled and read by a single
    /// caller.
    /// </summary>
    public class ExtendedPayrollMinutes
    {
        private PayrollEmployee employee;
        private Zone zone;
        private ContractPeriod contractPeriod;
        /// <summary>
        /// Initialised to zero and exposed through RegularMinutes; GetSelvevoPayrollExportValues
        /// overwrites this field with its salaried-minutes result.
        /// </summary>
        private int regularMinutes;
        /// <summary>
        /// Keyed by the exact DateTime of the day; lookups through GetStatHolidayMinutesForDate
        /// need the same key, including time of day, or they return 0.
        /// </summary>
        private Dictionary<DateTime, int> statHolidayMinutes;
        private int premiumMinutes;
        private int overtimeMinutes;
        private EmployeeContract employeeContract;
        /// <summary>
        /// Passed to the DE and Selvevo weekly contract steps, and subtracted from the DE weekly
        /// overtime total in GetDEPayrollExportValues.
        /// </summary>
        private decimal initialContractBalance;
        /// <summary>
        /// Carried by reference through each weekly contract call, so its value after a
        /// Calculate…TotalValues loop is the balance after the last week. Only the ZaldeVia path
        /// resets it to 0 before the loop.
        /// </summary>
        private decimal runningBalance;
        /// <summary>
        /// These three counters are copied into the ZaldeVia export as shift counts; they are set
        /// through their properties, not by AddToZaldeViaShiftInfo, which writes to the per-date
        /// zaldeViaShiftInfo dictionary instead.
        /// </summary>
        private short mealAllowance;
        private short openDuty;
        private short closeDuty;
        /// <summary>
        /// Keyed by day; each list may hold several activity entries for that day, appended by
        /// AddDailyMinutesWorked.
        /// </summary>
        private Dictionary<DateTime, List<DailyMinutes>> dailyMinutes;
        private Dictionary<DateTime, List<ClockPunch>> clockPunches;
        /// <summary>
        /// Each regional weekly dictionary is keyed by 1-based week number within the
        /// reconciliation period (week 1 starts on ReconciliationPeriodStart), filled only by its
        /// matching weekly calculation method.
        /// </summary>
        private Dictionary<int, NetherlandsWeeklyMinutes> weeklyMinutesNL;
        private Dictionary<int, UKAndIrelandWeeklyMinutes> weeklyMinutesUKAndIreland;
        private Dictionary<int, DEWeeklyMinutes> weeklyMinutesDE;
        private Dictionary<int, SelvevoWeeklyMinutes> weeklyMinutesSelvevo;
        private Dictionary<int, ZaldeViaWeeklyMinutes> weeklyMinutesZaldeVia;
        private Dictionary<DateTime, ZaldeViaShiftInfo> zaldeViaShiftInfo;

        public PayrollEmployee Employee { get { return employee; } set { employee = value; } }
        public Zone Zone { get { return zone; } set { zone = value; } }
        public ContractPeriod ContractPeriod { get { return contractPeriod; } set { contractPeriod = value; } }
        public int RegularMinutes { get { return regularMinutes; } set { regularMinutes = value; } }
        public Dictionary<DateTime, int> StatHolidayMinutes { get { return statHolidayMinutes; } set { statHolidayMinutes = value; } }
        public int PremiumMinutes { get { return premiumMinutes; } set { premiumMinutes = value; } }
        public int OvertimeMinutes { get { return overtimeMinutes; } set { overtimeMinutes = value; } }
        public EmployeeContract EmployeeContract { get { return employeeContract; } set { employeeContract = value; } }
        public decimal InitialContractBalance { get { return initialContractBalance; } set { initialContractBalance = value; } }
        public decimal RunningBalance { get { return runningBalance; } set { runningBalance = value; } }
        public short MealAllowance { get { return mealAllowance; } set { mealAllowance = value; } }
        public short OpenDuty { get { return openDuty; } set { openDuty = value; } }
        public short CloseDuty { get { return closeDuty; } set { closeDuty = value; } }
        public Dictionary<DateTime, List<DailyMinutes>> DailyMinutes { get { return dailyMinutes; } set { dailyMinutes = value; } }
        public Dictionary<DateTime, List<ClockPunch>> ClockPunches { get { return clockPunches; } set { clockPunches = value; } }
        public Dictionary<int, NetherlandsWeeklyMinutes> WeeklyMinutesNL { get { return weeklyMinutesNL; } set { weeklyMinutesNL = value; } }
        public Dictionary<int, UKAndIrelandWeeklyMinutes> WeeklyMinutesUKAndIreland { get { return weeklyMinutesUKAndIreland; } set { weeklyMinutesUKAndIreland = value; } }
        public Dictionary<int, DEWeeklyMinutes> WeeklyMinutesDE { get { return weeklyMinutesDE; } set { weeklyMinutesDE = value; } }
        public Dictionary<int, SelvevoWeeklyMinutes> WeeklyMinutesSelvevo { get { return weeklyMinutesSelvevo; } set { weeklyMinutesSelvevo = value; } }
        public Dictionary<int, ZaldeViaWeeklyMinutes> WeeklyMinutesZaldeVia { get { return weeklyMinutesZaldeVia; } set { weeklyMinutesZaldeVia = value; } }
        /// <summary>
        /// Has no setter, because it is filled only through AddToZaldeViaShiftInfo.
        /// </summary>
        public Dictionary<DateTime, ZaldeViaShiftInfo> ZaldeViaShiftInfo { get { return zaldeViaShiftInfo; } }

        /// <summary>
        /// Every collection is created empty here, so the Add methods and the weekly loops never
        /// meet a null dictionary. Zone, ContractPeriod and EmployeeContract start null; the
        /// Calculate…TotalValues methods dereference zone and contractPeriod, so both must be set
        /// before calling them.
        /// </summary>
        public ExtendedPayrollMinutes(PayrollEmployee employee)
        {
            this.employee = employee;
            zone = null;
            contractPeriod = null;
            regularMinutes = 0;
            statHolidayMinutes = new Dictionary<DateTime, int>();
            premiumMinutes = 0;
            overtimeMinutes = 0;
            employeeContract = null;
            initialContractBalance = 0;
            runningBalance = 0;
            mealAllowance = 0;
            openDuty = 0;
            closeDuty = 0;
            dailyMinutes = new Dictionary<DateTime, List<DailyMinutes>>();
            clockPunches = new Dictionary<DateTime, List<ClockPunch>>();
            weeklyMinutesNL = new Dictionary<int, NetherlandsWeeklyMinutes>();
            weeklyMinutesUKAndIreland = new Dictionary<int, UKAndIrelandWeeklyMinutes>();
            weeklyMinutesDE = new Dictionary<int, DEWeeklyMinutes>();
            weeklyMinutesSelvevo = new Dictionary<int, SelvevoWeeklyMinutes>();
            weeklyMinutesZaldeVia = new Dictionary<int, ZaldeViaWeeklyMinutes>();
            zaldeViaShiftInfo = new Dictionary<DateTime, ZaldeViaShiftInfo>();
        }

        /// <summary>
        /// Counts two kinds of day over every entry in dailyMinutes. dgsn counts a day once if any
        /// entry has an ActivityType other than ZeroContract. wd counts a day once if any Regular
        /// or Overtime entry (by ActivityTypeID) is both reconciled and present. The break in each
        /// inner loop stops a day with several qualifying entries from being counted more than
        /// once. For example, a day with two reconciled, present Regular entries adds 1 to each
        /// counter.
        /// </summary>
        void GetDaysWorked(out int dgsn, out int wd)
        {
            dgsn = 0;
            wd = 0;

            foreach (KeyValuePair<DateTime, List<DailyMinutes>> dailyMinute in dailyMinutes)
            {
                foreach (DailyMinutes cat in dailyMinute.Value)
                {
                    if (cat.ActivityType != DailyMinuteActivityType.ZeroContract)
                    {
                        //At least one category is found that represents work (instead of none for none-contract) so count this day as worked.
                        dgsn++;
                        break;
                    }
                }
                foreach (DailyMinutes cat in dailyMinute.Value)
                {
                    if (cat.ActivityTypeID == DailyMinuteActivityType.Regular || cat.ActivityTypeID == DailyMinuteActivityType.Overtime)
                    {
                        if (cat.IsReconciled && cat.IsPresent)
                        {
                            wd++;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored statutory holiday minutes for the exact key, or 0 when the day has
        /// none, so the weekly methods can pass a value for every day without checking first.
        /// </summary>
        int GetStatHolidayMinutesForDate(DateTime date)
        {
            if (statHolidayMinutes.ContainsKey(date))
            {
                return statHolidayMinutes[date];
            }

            return 0;
        }

        //Calculate the contract balance based on the contract for the period to get the running balance that will increase/decrease per week.
        void CalculateContractBalance(bool applyMidWeekCalculation)
        {
            // Skipped entirely when no contract is set. Otherwise zone must be non-null or reading
            // ContractTypeID throws. Both date arguments are today's date, so the balance is
            // computed as of the moment of the call, not as of the period end.
            if (employeeContract != null)
            {
                employeeContract.CalculateBalanceForPayrollPeriod(zone.ContractTypeID, contractPeriod, DateTime.Now.Date, DateTime.Now.Date, applyMidWeekCalculation);
            }
        }

        /// <summary>
        /// Walks every day of the inclusive reconciliation range (end minus start plus one) and, on
        /// days 0, 7, 14 and so on, tests the 7-day week starting there. With a leaving date, a
        /// week counts if it starts on or before that date, and the start date is not checked.
        /// Without one, a week counts if it ends on or after the start date. For example, a 14-day
        /// period from the 1st with a start date on the 10th and no leaving date gives week 1
        /// (1st–7th) not counted and week 2 (8th–14th) counted, so 1 is returned.
        /// </summary>
        int CalculateContractWeeks(PayrollEmployee employee, ContractPeriod contractPeriod)
        {
            // Calculate the total number of days in the range and work out how many complete weeks this is
            double totalDays = (contractPeriod.ReconciliationPeriodEnd - contractPeriod.ReconciliationPeriodStart).TotalDays + 1;
            int numberOfWeeks = 0;
            DateTime currentWeekStartDate = DateTime.MaxValue;
            DateTime currentWeekEndDate = DateTime.MinValue;

            // totalDays is a double, so a fractional day count from time-of-day differences still
            // lets the loop run to the next whole day.
            for (int d = 0; d < totalDays; d++)
            {
                if (d == 0 || d % 7 == 0)
                {
                    currentWeekStartDate = contractPeriod.ReconciliationPeriodStart.AddDays(d);
                    currentWeekEndDate = currentWeekStartDate.AddDays(6);

                    if (employee.LeavingDate.HasValue)
                    {
                        if (employee.LeavingDate.Value >= currentWeekStartDate)
                        {
                            numberOfWeeks++;
                        }
                    }
                    else if (employee.StartDate <= currentWeekEndDate)
                    {
                        numberOfWeeks++;
                    }
                }
            }
            return numberOfWeeks;
        }

        //Calculate NL weekly values based on the employee's daily minutes of the week.
        void CalculateNLWeeklyValues(int weekNumber, DateTime currentWeekStartDate, DateTime currentWeekEndDate, ExtendedEmployeeBank employeeBank, short businessDayStart)
        {
            // Add new week entry if required
            if (!weeklyMinutesNL.ContainsKey(weekNumber))
            {
                // Reuses an existing week entry rather than replacing it, so calling the total
                // calculation twice hands the same weekly object the same days again.
                weeklyMinutesNL.Add(weekNumber, new NetherlandsWeeklyMinutes(currentWeekStartDate, currentWeekEndDate));
            }

            NetherlandsWeeklyMinutes weeklyMinutes = weeklyMinutesNL[weekNumber];
            Dictionary<int, ZoneRule> zoneRuleForCurrentDay = null;

            //Determine the values to be exported to the NL Payroll for the week period.
            foreach (KeyValuePair<DateTime, List<DailyMinutes>> dailyMinute in dailyMinutes)
            {
                // Scans every stored day for each week, and the range test is inclusive at both
                // ends. Keys should share the period start's time of day: a key on the seventh day
                // with a later time than currentWeekEndDate falls outside the week.
                if ((dailyMinute.Key >= currentWeekStartDate) && (dailyMinute.Key <= currentWeekEndDate))
                {
                    // ZoneRules is looked up by the numeric DayOfWeek (Sunday is 0, Saturday is
                    // 6). Days with no rules get a null minute map, which the weekly object
                    // receives as-is.
                    if (zone.ZoneRules.ContainsKey((byte)dailyMinute.Key.DayOfWeek))
                    {
                        // Builds a fresh per-minute map for every day processed, up to 1440
                        // entries each time, shifted by the location's business day start.
                        zoneRuleForCurrentDay = GetZoneRuleDictionary(zone.ZoneRules[(byte)dailyMinute.Key.DayOfWeek], zone.HolidayMultiplier, businessDayStart);
                    }
                    else
                    {
                        zoneRuleForCurrentDay = null;
                    }

                    // Each day's entry list, its statutory holiday minutes (0 if none) and the
                    // employee's bank entry go to the weekly object, which owns the per-day
                    // accumulation.
                    weeklyMinutes.AddToWeeklyMinutes(employee, dailyMinute.Key, dailyMinute.Value, GetStatHolidayMinutesForDate(dailyMinute.Key), zone, zoneRuleForCurrentDay, employeeBank);
                }
            }

            //Pass to the weekly minutes view calculated value if the employees minutes worked in the week is < 40 hours. Will be used in Payroll to increase employee payrate if < 80% of employees worked in the week.
            weeklyMinutes.CalculateWeeklyCompensation(employee, currentWeekStartDate, currentWeekEndDate, employeeContract, zone.ContractTypeID, contractPeriod);
        }

        /// <summary>
        /// Same week and day scan as the NL method, but the week object is created with the Ireland
        /// flag. After all days in range are added, weekly overtime is computed once for the whole
        /// week.
        /// </summary>
        void CalculateUKAndIrelandWeeklyValues(int weekNumber, DateTime currentWeekStartDate, DateTime currentWeekEndDate, ExtendedEmployeeBank employeeBank, short businessDayStart, bool isIrelandMinutes)
        {
            // Add new week entry if required
            if (!weeklyMinutesUKAndIreland.ContainsKey(weekNumber))
            {
                weeklyMinutesUKAndIreland.Add(weekNumber, new UKAndIrelandWeeklyMinutes(currentWeekStartDate, currentWeekEndDate, isIrelandMinutes));
            }

            UKAndIrelandWeeklyMinutes weeklyMinutes = weeklyMinutesUKAndIreland[weekNumber];
            Dictionary<int, ZoneRule> zoneRuleForCurrentDay = null;

            //Determine the values to be exported to the UK Payroll for the week period.
            foreach (KeyValuePair<DateTime, List<DailyMinutes>> dailyMinute in dailyMinutes)
            {
                if ((dailyMinute.Key >= currentWeekStartDate) && (dailyMinute.Key <= currentWeekEndDate))
                {
                    if (zone.ZoneRules.ContainsKey((byte)dailyMinute.Key.DayOfWeek))
                    {
                        zoneRuleForCurrentDay = GetZoneRuleDictionary(zone.ZoneRules[(byte)dailyMinute.Key.DayOfWeek], zone.HolidayMultiplier, businessDayStart);
                    }
                    else
                    {
                        zoneRuleForCurrentDay = null;
                    }

                    weeklyMinutes.AddToWeeklyMinutes(employee, dailyMinute.Key, dailyMinute.Value, GetStatHolidayMinutesForDate(dailyMinute.Key), zone, zoneRuleForCurrentDay, employeeBank);
                }
            }

            // Runs only after every day of the week has been added, so the weekly overtime step
            // sees complete weekly totals.
            weeklyMinutes.CalculateWeeklyOT(employee, currentWeekStartDate, currentWeekEndDate, zone);
        }

        /// <summary>
        /// Same scan as the other regions, except the per-minute zone map is always built from
        /// minute 0; businessDayStart is accepted but not used for it.
        /// </summary>
        void CalculateDEWeeklyValues(int weekNumber, DateTime currentWeekStartDate, DateTime currentWeekEndDate, ExtendedEmployeeBank employeeBank, short businessDayStart)
        {
            // Add new week entry if required
            if (!weeklyMinutesDE.ContainsKey(weekNumber))
            {
                weeklyMinutesDE.Add(weekNumber, new DEWeeklyMinutes(currentWeekStartDate, currentWeekEndDate));
            }

            DEWeeklyMinutes weeklyMinutes = weeklyMinutesDE[weekNumber];
            Dictionary<int, ZoneRule> zoneRuleForCurrentDay = null;

            //Determine the values to be exported to the DE Payroll for the week period.
            foreach (KeyValuePair<DateTime, List<DailyMinutes>> dailyMinute in dailyMinutes)
            {
                if ((dailyMinute.Key >= currentWeekStartDate) && (dailyMinute.Key <= currentWeekEndDate))
                {
                    if (zone.ZoneRules.ContainsKey((byte)dailyMinute.Key.DayOfWeek))
                    {
                        zoneRuleForCurrentDay = GetZoneRuleDictionary(zone.ZoneRules[(byte)dailyMinute.Key.DayOfWeek], zone.HolidayMultiplier, 0);//Do not set Business Day start here. Set it in CalculateWeeklyOT function for weekly requirements.
                    }
                    else
                    {
                        zoneRuleForCurrentDay = null;
                    }

                    weeklyMinutes.AddToWeeklyMinutes(employee, dailyMinute.Key, dailyMinute.Value, GetStatHolidayMinutesForDate(dailyMinute.Key), zone, zoneRuleForCurrentDay, employeeBank);
                }
            }

            // Runs after all days are added and before the overtime and contract step, so that
            // step sees the week in whatever state the capping leaves it.
            weeklyMinutes.CapStudentMinutes(employee, currentWeekStartDate);

            // We must pass through the bank balance and get an updated balance for each week
            weeklyMinutes.CalculateWeeklyOTAndContract(employee, employeeContract, currentWeekStartDate, currentWeekEndDate, zone, contractPeriod, weekNumber == 1, initialContractBalance, ref runningBalance);
        }

        /// <summary>
        /// Same day scan as the other regions but with no employee bank. The week-1 flag and
        /// initialContractBalance go to the weekly contract step, which updates runningBalance by
        /// reference.
        /// </summary>
        void CalculateSelvevoWeeklyValues(int weekNumber, DateTime currentWeekStartDate, DateTime currentWeekEndDate, short businessDayStart)
        {
            // Add new week entry if required
            if (!weeklyMinutesSelvevo.ContainsKey(weekNumber))
            {
                weeklyMinutesSelvevo.Add(weekNumber, new SelvevoWeeklyMinutes(currentWeekStartDate, currentWeekEndDate));
            }

            SelvevoWeeklyMinutes weeklyMinutes = weeklyMinutesSelvevo[weekNumber];
            Dictionary<int, ZoneRule> zoneRuleForCurrentDay = null;

            //Determine the values to be exported to the UK Payroll for the week period.
            foreach (KeyValuePair<DateTime, List<DailyMinutes>> dailyMinute in dailyMinutes)
            {
                if ((dailyMinute.Key >= currentWeekStartDate) && (dailyMinute.Key <= currentWeekEndDate))
                {
                    if (zone.ZoneRules.ContainsKey((byte)dailyMinute.Key.DayOfWeek))
                    {
                        zoneRuleForCurrentDay = GetZoneRuleDictionary(zone.ZoneRules[(byte)dailyMinute.Key.DayOfWeek], zone.HolidayMultiplier, businessDayStart);
                    }
                    else
                    {
                        zoneRuleForCurrentDay = null;
                    }

                    weeklyMinutes.AddToWeeklyMinutes(employee, dailyMinute.Key, dailyMinute.Value, GetStatHolidayMinutesForDate(dailyMinute.Key), zone, zoneRuleForCurrentDay);
                }
            }

            weeklyMinutes.CalculateWeeklyContract(employee, employeeContract, currentWeekStartDate, currentWeekEndDate, zone, contractPeriod, weekNumber == 1, initialContractBalance, ref runningBalance);
        }

        /// <summary>
        /// Passes the per-date shift info dictionary to each day's accumulation. The contract step
        /// updates runningBalance by reference without a week-1 flag, because
        /// CalculateZaldeViaTotalValues zeroes the balance before the first week.
        /// </summary>
        void CalculateZaldeViaWeeklyValues(int weekNumber, DateTime currentWeekStartDate, DateTime currentWeekEndDate, short businessDayStart)
        {
            // Add new week entry if required
            if (!weeklyMinutesZaldeVia.ContainsKey(weekNumber))
            {
                weeklyMinutesZaldeVia.Add(weekNumber, new ZaldeViaWeeklyMinutes(currentWeekStartDate, currentWeekEndDate));
            }

            ZaldeViaWeeklyMinutes weeklyMinutes = weeklyMinutesZaldeVia[weekNumber];

            Dictionary<int, ZoneRule> zoneRuleForCurrentDay = null;

            //Determine the values to be exported to the Payroll for the week period.
            foreach (KeyValuePair<DateTime, List<DailyMinutes>> dailyMinute in dailyMinutes)
            {
                if ((dailyMinute.Key >= currentWeekStartDate) && (dailyMinute.Key <= currentWeekEndDate))
                {
                    if (zone.ZoneRules.ContainsKey((byte)dailyMinute.Key.DayOfWeek))
                    {
                        zoneRuleForCurrentDay = GetZoneRuleDictionary(zone.ZoneRules[(byte)dailyMinute.Key.DayOfWeek], zone.HolidayMultiplier, businessDayStart);
                    }
                    else
                    {
                        zoneRuleForCurrentDay = null;
                    }

                    weeklyMinutes.AddToWeeklyMinutes(employee, dailyMinute.Key, dailyMinute.Value, GetStatHolidayMinutesForDate(dailyMinute.Key), zone, zoneRuleForCurrentDay, zaldeViaShiftInfo);
                }
            }

            weeklyMinutes.CalculateWeeklyContract(employee, employeeContract, currentWeekStartDate, currentWeekEndDate, zone, contractPeriod, ref runningBalance);
        }

        public void CalculateNLTotalValues(List<ExtendedEmployeeBank> employeeBanks, short businessDayStart)
        {
            //Calculate contract balance for NL employee for the payroll period
            CalculateContractBalance(false);

            // Weeks run from ReconciliationPeriodStart in 7-day steps. For example, with a start
            // on the 1st and 4 weeks, week 3 covers the 15th to the 21st. Days outside these weeks
            // are never exported.
            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                DateTime currentWeekStartDate = contractPeriod.ReconciliationPeriodStart.AddDays(w * 7);
                DateTime currentWeekEndDate = currentWeekStartDate.AddDays(6);

                // The bank entry is looked up by EmployeeID on every week; FirstOrDefault gives
                // null when the list has no entry for this employee, and that null is passed on.
                CalculateNLWeeklyValues(w + 1, currentWeekStartDate, currentWeekEndDate, employeeBanks.FirstOrDefault(eb => eb.EmployeeID == employee.EmployeeID), businessDayStart);
            }
        }

        /// <summary>
        /// The employee parameter, not the field, decides which weeks count as contract weeks. dgsn
        /// and wd come from the daily data, while the other outputs are sums over every NL week
        /// entry. The results are only meaningful after CalculateNLTotalValues has filled
        /// weeklyMinutesNL.
        /// </summary>
        public void GetNLPayrollExportValues(PayrollEmployee employee, out int dgsn, out int wd, out double allowance50Percent, out double allowance25Percent, out double allowance100Percent, out double compensation108Percent, out double minAndZeroEmployeeHours, out double regularHours, out double averageOvertimeMinutes, out double allowanceStatMinutesEarned, out double unpaidSickMinutes, out int dinnerAllowance)
        {
            decimal minutesWorked = 0;
            decimal regularMinutesWorked = 0;
            dgsn = 0;
            wd = 0;
            allowance50Percent = 0;
            allowance25Percent = 0;
            allowance100Percent = 0;
            allowanceStatMinutesEarned = 0;
            compensation108Percent = 0;
            minAndZeroEmployeeHours = 0;
            averageOvertimeMinutes = 0;
            unpaidSickMinutes = 0;
            dinnerAllowance = 0;

            GetDaysWorked(out dgsn, out wd);

            int weeksToConsider = 0;

            foreach (KeyValuePair<int, NetherlandsWeeklyMinutes> wm in weeklyMinutesNL)
            {
                //Only take into account hours for managers (who will have a contract) in the OT calc.
                if (employee.GetEmployeeStatusForDate(wm.Value.StartDate) == (int)NLEmployeeStatus.ActiveWithContract)
                {
                    // Only weeks where the employee's status at the week start is
                    // ActiveWithContract add to the worked totals and to the number of weeks used
                    // for the 40-hour baseline. The allowance and other sums below include every
                    // week.
                    minutesWorked = minutesWorked + (decimal)wm.Value.MinutesWorked;
                    regularMinutesWorked = regularMinutesWorked + (decimal)wm.Value.RegularMinutesWorked;
                    weeksToConsider++;
                }
                allowance50Percent += wm.Value.Allowance50PercentMinutes;
                allowance25Percent += wm.Value.Allowance25PercentMinutes;
                allowance100Percent += wm.Value.Allowance100PercentMinutes;
                allowanceStatMinutesEarned += wm.Value.StatHolidayMinutes;
                minAndZeroEmployeeHours += wm.Value.MinAndZeroEmployeeHours;
                compensation108Percent += wm.Value.Compensation108Percent;
                unpaidSickMinutes += wm.Value.UnpaidSickMinutes;
                dinnerAllowance += wm.Value.DinnerAllowance;
            }

            //Workout average overtime worked
            double expectedWorkingMinutes = 40 * weeksToConsider * 60;

            // The baseline is 40 hours per counted week, so 4 contract weeks give 9600 minutes.
            // With 10000 regular minutes, overtime is 400. If allowance100Percent is 150, the step
            // below leaves 250, floored at 0.
            if ((double)regularMinutesWorked > expectedWorkingMinutes)
            {
                averageOvertimeMinutes = ((double)regularMinutesWorked - expectedWorkingMinutes);
            }
            else
            {
                averageOvertimeMinutes = 0;
            }

            // Minutes already paid at 100 percent are taken out of the overtime figure, so they
            // are not exported twice.
            if (averageOvertimeMinutes > 0 && allowance100Percent > 0)
            {
                averageOvertimeMinutes = averageOvertimeMinutes - allowance100Percent;
                if (averageOvertimeMinutes < 0)
                {
                    averageOvertimeMinutes = 0;
                }
            }

            // Holds the summed minutesWorked of contract weeks, still in minutes, not converted to
            // hours.
            regularHours = (double)minutesWorked;
        }

        public void CalculateUKAndIrelandTotalValues(List<ExtendedEmployeeBank> employeeBanks, short businessDayStart, bool isIrelandMinutes)
        {
            //Calculate contract balance for UK employee for the payroll period
            CalculateContractBalance(false);

            // Same weekly split as the NL path; the Ireland flag goes only into newly created week
            // objects.
            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                DateTime currentWeekStartDate = contractPeriod.ReconciliationPeriodStart.AddDays(w * 7);
                DateTime currentWeekEndDate = currentWeekStartDate.AddDays(6);

                CalculateUKAndIrelandWeeklyValues(w + 1, currentWeekStartDate, currentWeekEndDate, employeeBanks.FirstOrDefault(eb => eb.EmployeeID == employee.EmployeeID), businessDayStart, isIrelandMinutes);
            }
        }

        /// <summary>
        /// Sums every UK/Ireland week. The export status used after the loop is the status of the
        /// last week enumerated. The employee parameter supplies statuses, while the contract week
        /// count below uses the employee field.
        /// </summary>
        public void GetUKAndIrelandPayrollExportValues(PayrollEmployee employee, out double weeklyOT050Minutes, out double bankHolidayMinutes, out double basicPayMinutes, out double ot100Minutes, out double regularMinutes, out double payAdjustment, out double holidayMinutes, out double paidSickMinutes, out double unpaidSickMinutes, out double unpaidLeaveMinutes, out double unpaidParentalLeaveMinutes, out double sundayPremiumMinutes, out double maternalLeaveMinutes)
        {
            decimal minutesWorked = 0;
            weeklyOT050Minutes = 0;
            bankHolidayMinutes = 0;
            basicPayMinutes = 0;
            ot100Minutes = 0;
            regularMinutes = 0;
            payAdjustment = 0;
            holidayMinutes = 0;
            paidSickMinutes = 0;
            unpaidSickMinutes = 0;
            unpaidLeaveMinutes = 0;
            unpaidParentalLeaveMinutes = 0;
            sundayPremiumMinutes = 0;
            maternalLeaveMinutes = 0;

            byte employeeStatus = 0;
            int weeksToConsider = 0;

            foreach (KeyValuePair<int, UKAndIrelandWeeklyMinutes> wm in weeklyMinutesUKAndIreland)
            {
                employeeStatus = employee.GetEmployeeStatusForDate(wm.Value.StartDate);

                // Unlike NL and DE, worked minutes from every week are included, whatever the
                // week's status.
                minutesWorked = minutesWorked + (decimal)wm.Value.MinutesWorked;
                weeksToConsider++;
                weeklyOT050Minutes += wm.Value.WeeklyOTMinutes;
                bankHolidayMinutes += wm.Value.BankHolidayWorkedMinutes;

                // Salaried weeks are left out of basic pay; their minutes feed payAdjustment and
                // regularMinutes below instead.
                if (employeeStatus != (int)UKEmployeeStatus.OnSalary)
                {
                    basicPayMinutes = basicPayMinutes + wm.Value.BasicPayMinutes;
                }

                //Add the holiday hours for employees on overtime contract
                if (employeeStatus == (int)UKEmployeeStatus.OnOvertimeContract)
                {
                    holidayMinutes = holidayMinutes + wm.Value.PaidVacationMinutes;
                }

                paidSickMinutes = paidSickMinutes + wm.Value.PaidSickMinutes;
                unpaidSickMinutes = unpaidSickMinutes + wm.Value.UnpaidSickMinutes;
                unpaidLeaveMinutes = unpaidLeaveMinutes + wm.Value.UnpaidLeaveMinutes;
                unpaidParentalLeaveMinutes = unpaidParentalLeaveMinutes + wm.Value.UnpaidParentalLeaveMinutes;

                // Sunday premium is summed only when PremiumEligible is set and true; a null value
                // counts as not eligible.
                if (employee.PremiumEligible.HasValue)
                {
                    if (employee.PremiumEligible.Value)
                    {
                        sundayPremiumMinutes += wm.Value.SundayPremiumMinutes;
                    }
                }

                maternalLeaveMinutes += wm.Value.MaternalLeaveMinutes;
            }

            //Calculate OT 50%
            if (weeklyOT050Minutes > 0)
            {
                // Converts weekly overtime minutes into the half-rate extra, so 300 overtime
                // minutes export as 150.
                weeklyOT050Minutes = weeklyOT050Minutes * 0.5;
            }

            int contractWeeks = CalculateContractWeeks(this.employee, contractPeriod);
            double expectedMinutes = 40 * contractWeeks * 60;

            //Calculate OT 100% and remove from Basic Pay
            if (employeeStatus == (int)UKEmployeeStatus.OnOvertimeContract)
            {
                // Only minutes above the 40-hour-per-contract-week baseline count as 100 percent
                // overtime. With 2 contract weeks (4800 minutes) and 5100 worked, ot100 is 300 and
                // basic pay drops by 300, floored at 0.
                ot100Minutes = Math.Max((double)minutesWorked - expectedMinutes, 0);
                if (ot100Minutes > 0)
                {
                    basicPayMinutes = Math.Max(0, basicPayMinutes - ot100Minutes);
                }
            }

            //Calculate POT for salary employees
            if (employeeStatus == (int)UKEmployeeStatus.OnSalary)
            {
                // May be negative: a salaried employee with 4500 minutes against a 4800 baseline
                // gets -300.
                payAdjustment = (double)minutesWorked - expectedMinutes;
            }

            // Only salaried employees, judged by the last week's status, export their worked
            // minutes as regular minutes; all others get 0.
            regularMinutes = (employeeStatus == (int)UKEmployeeStatus.OnSalary) ? (double)minutesWorked : 0;
        }

        public void CalculateDETotalValues(List<ExtendedEmployeeBank> employeeBanks, short businessDayStart)
        {
            //Calculate contract balance for DE employee for the payroll period
            CalculateContractBalance(true);

            // The contract balance above uses the mid-week calculation, unlike the other regions.
            // The weeks then update runningBalance in order.
            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                DateTime currentWeekStartDate = contractPeriod.ReconciliationPeriodStart.AddDays(w * 7);
                DateTime currentWeekEndDate = currentWeekStartDate.AddDays(6);
                CalculateDEWeeklyValues(w + 1, currentWeekStartDate, currentWeekEndDate, employeeBanks.FirstOrDefault(eb => eb.EmployeeID == employee.EmployeeID), businessDayStart);
            }
        }

        /// <summary>
        /// Must run after CalculateDETotalValues, since it reads WeeklyContractMinutes from the DE
        /// week entries. Store and employee entries are created with 0 when missing. The stored
        /// value is replaced by this period's contract minutes minus the old value, not added to
        /// it. For example, 300 contract minutes and an old value of 100 store 200.
        /// </summary>
        public void UpdateContractBalance(Dictionary<int, EmployeeContractBalance> employeeContractBalances)
        {
            decimal contractMinutes = 0;

            int weekNum = 0;

            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                weekNum = w + 1;

                // Weeks with no entry are skipped, so a partial weekly dictionary just gives a
                // smaller total.
                if (weeklyMinutesDE.ContainsKey(weekNum))
                {
                    contractMinutes += (decimal)weeklyMinutesDE[weekNum].WeeklyContractMinutes;
                }
            }

            if (!employeeContractBalances.ContainsKey(employee.StoreID))
            {
                employeeContractBalances.Add(employee.StoreID, new EmployeeContractBalance());
            }

            if (!employeeContractBalances[employee.StoreID].ContractBalances.ContainsKey(employee.EmployeeID))
            {
                employeeContractBalances[employee.StoreID].ContractBalances.Add(employee.EmployeeID, 0);
            }

            decimal oldBalance = employeeContractBalances[employee.StoreID].ContractBalances[employee.EmployeeID];

            employeeContractBalances[employee.StoreID].ContractBalances[employee.EmployeeID] = contractMinutes - oldBalance;
        }

        /// <summary>
        /// Aggregates the DE weeks by the status at each week's start, except regularMinutes, which
        /// is the sum of worked minutes from ActiveWithContract weeks only.
        /// </summary>
        public void GetDEPayrollExportValues(PayrollEmployee employee, out double weeklyOTMinutes, out double bankHolidayMinutes, out double basicPaySalariedMinutes, out double basicPayMinutes, out double sundayPremiumMinutes, out double regularMinutes, out double payAdjustment, out double holidayMinutes, out double paidSickMinutes, out double unpaidSickMinutes, out double unpaidLeaveMinutes, out double unpaidParentalLeaveMinutes, out double nightWorkMinutes, out double workProhibitionMinutes)
        {
            decimal minutesWorked = 0;
            weeklyOTMinutes = 0;
            bankHolidayMinutes = 0;
            basicPaySalariedMinutes = 0;
            basicPayMinutes = 0;
            sundayPremiumMinutes = 0;
            regularMinutes = 0;
            payAdjustment = 0;
            holidayMinutes = 0;
            paidSickMinutes = 0;
            unpaidSickMinutes = 0;
            unpaidLeaveMinutes = 0;
            unpaidParentalLeaveMinutes = 0;
            nightWorkMinutes = 0;
            workProhibitionMinutes = 0;

            byte employeeStatus = 0;
            int weeksToConsider = 0;

            foreach (KeyValuePair<int, DEWeeklyMinutes> wm in weeklyMinutesDE)
            {
                employeeStatus = employee.GetEmployeeStatusForDate(wm.Value.StartDate);

                //Only want to count salaried employees hours if they have worked (and therefore claimed for) managerial duties, not if they're on holiday etc
                if (employeeStatus == (int)DEEmployeeStatus.ActiveWithContract)
                {
                    // Only these weeks make up the regular-minutes export; weeksToConsider is
                    // counted but not used later in this method.
                    minutesWorked = minutesWorked + (decimal)wm.Value.MinutesWorked;
                    weeksToConsider++;
                }

                weeklyOTMinutes += wm.Value.WeeklyOTMinutes;

                if ((employeeStatus == (int)DEEmployeeStatus.ActiveWithContract) || (employeeStatus == (int)DEEmployeeStatus.OnSalary))
                {
                    //This is counted as salaried in Payroll even though it's in the basic pay column
                    basicPaySalariedMinutes = basicPaySalariedMinutes + wm.Value.MinutesWorked;
                }
                else
                {
                    // Weeks with any other status use the weekly object's BasicPayMinutes instead
                    // of raw worked minutes.
                    basicPayMinutes = basicPayMinutes + wm.Value.BasicPayMinutes;
                }

                // Paid vacation is summed only for weeks whose start-date status is OnHoliday.
                if (employeeStatus == (int)DEEmployeeStatus.OnHoliday)
                {
                    holidayMinutes = holidayMinutes + wm.Value.PaidVacationMinutes;
                }

                paidSickMinutes = paidSickMinutes + wm.Value.PaidSickMinutes;
                unpaidSickMinutes = unpaidSickMinutes + wm.Value.UnpaidSickMinutes;
                unpaidLeaveMinutes = unpaidLeaveMinutes + wm.Value.UnpaidLeaveMinutes;
                unpaidParentalLeaveMinutes = unpaidParentalLeaveMinutes + wm.Value.UnpaidParentalLeaveMinutes;
                workProhibitionMinutes = workProhibitionMinutes + wm.Value.WorkProhibitionMinutes;
                sundayPremiumMinutes = sundayPremiumMinutes + wm.Value.SundayPremiumMinutes;
                bankHolidayMinutes = bankHolidayMinutes + wm.Value.BankHolidayWorkedMinutes;
                nightWorkMinutes = nightWorkMinutes + wm.Value.NightWorkMinutes;
            }

            // The absolute difference is exported, so the sign is lost. A weekly sum of 120
            // against an initial balance of 300 exports 180, and so does a weekly sum of 480.
            weeklyOTMinutes = Math.Abs(weeklyOTMinutes - (double)initialContractBalance);

            regularMinutes = (double)minutesWorked;
        }

        public void CalculateSelvevoTotalValues(short businessDayStart)
        {
            //Calculate contract balance for the employee for the payroll period
            CalculateContractBalance(false);

            // Same weekly split as the other regions; no employee bank lookup is used on this
            // path.
            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                DateTime currentWeekStartDate = contractPeriod.ReconciliationPeriodStart.AddDays(w * 7);
                DateTime currentWeekEndDate = currentWeekStartDate.AddDays(6);
                CalculateSelvevoWeeklyValues(w + 1, currentWeekStartDate, currentWeekEndDate, businessDayStart);
            }
        }

        /// <summary>
        /// Like the DE balance update, but weeks on zero contract at their start are left out of
        /// the contract total, and any stored contract adjustment for the employee is also
        /// subtracted. For example, 300 contract minutes, an old value of 100 and an adjustment of
        /// 50 store 150. With no adjustment entry, 0 is used.
        /// </summary>
        public void UpdateSelvevoContractBalance(Dictionary<int, EmployeeContractBalance> employeeContractBalances)
        {
            decimal contractMinutes = 0;

            int weekNum = 0;

            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                weekNum = w + 1;

                if (weeklyMinutesSelvevo.ContainsKey(weekNum) && employee.GetEmployeeStatusForDate(weeklyMinutesSelvevo[weekNum].StartDate) != (byte)SelvevoEmployeeStatus.OnZeroContract)
                {
                    contractMinutes += (decimal)weeklyMinutesSelvevo[weekNum].WeeklyContractMinutes;
                }
            }

            if (!employeeContractBalances.ContainsKey(employee.StoreID))
            {
                employeeContractBalances.Add(employee.StoreID, new EmployeeContractBalance());
            }

            if (!employeeContractBalances[employee.StoreID].ContractBalances.ContainsKey(employee.EmployeeID))
            {
                employeeContractBalances[employee.StoreID].ContractBalances.Add(employee.EmployeeID, 0);
            }

            decimal oldBalance = employeeContractBalances[employee.StoreID].ContractBalances[employee.EmployeeID];

            decimal currentContractAdjustment = 0;
            if (employeeContractBalances[employee.StoreID].ContractAdjustments.ContainsKey(employee.EmployeeID))
            {
                currentContractAdjustment = employeeContractBalances[employee.StoreID].ContractAdjustments[employee.EmployeeID];
            }

            employeeContractBalances[employee.StoreID].ContractBalances[employee.EmployeeID] = contractMinutes - oldBalance - currentContractAdjustment;
        }

        /// <summary>
        /// Sums the Selvevo weeks, then offsets worked minutes against the contract total
        /// (ContractTotal plus adjustments, or 0 with no contract). The final assignment writes the
        /// class field regularMinutes, not an out parameter.
        /// </summary>
        public void GetSelvevoPayrollExportValues(double earnedHolidayFactor, bool isLondonWeighting, decimal adjustments, bool isLastPeriod, bool isAnnualReconciliation, out double additionalMinutes, out double hoursZeroContractMinutes, out double hoursZeroContractRate2Minutes, out double holidayZeroMinutes, out double miscPayMinutes, out double juryServiceMinutes, out double unpaidAbsenceMinutes, out double unpaidAbsenceLondonWeightingMinutes, out double sickMinutes, out double unpaidSickMinutes, out double longtermSickMinutes, out double allMinutes)
        {
            decimal minutesWorked = 0;
            additionalMinutes = 0;
            hoursZeroContractMinutes = 0;
            hoursZeroContractRate2Minutes = 0;
            holidayZeroMinutes = 0;
            miscPayMinutes = 0;
            juryServiceMinutes = 0;
            unpaidAbsenceMinutes = 0;
            unpaidAbsenceLondonWeightingMinutes = 0;
            sickMinutes = 0;
            unpaidSickMinutes = 0;
            longtermSickMinutes = 0;
            allMinutes = 0;

            byte employeeStatus = 0;

            double totalContractMinutes = 0;
            if (employeeContract != null)
            {
                totalContractMinutes = (double)(employeeContract.ContractTotal + adjustments);
            }

            // Starts true and becomes false as soon as any week's status is OnZeroContract, so the
            // contract offset below runs only when no week was on zero contract.
            bool isZeroContracter = true;

            foreach (KeyValuePair<int, SelvevoWeeklyMinutes> wm in weeklyMinutesSelvevo)
            {
                employeeStatus = employee.GetEmployeeStatusForDate(wm.Value.StartDate);

                //Don't count minutes for this report for employees on Zero Contract
                if (employeeStatus != (int)SelvevoEmployeeStatus.OnZeroContract)
                {
                    // Non-zero-contract weeks feed the worked, additional and all-minute totals.
                    // Zero-contract weeks feed only the zero-contract buckets, with the rate-2
                    // bucket only for borrowed employees.
                    minutesWorked = minutesWorked + (decimal)wm.Value.MinutesWorked;
                    additionalMinutes = additionalMinutes + wm.Value.AdditionalMinutes;
                    allMinutes = allMinutes + wm.Value.AllMinutes;
                }
                else
                {
                    if (employee.IsBorrowed)
                    {
                        hoursZeroContractRate2Minutes = hoursZeroContractRate2Minutes + wm.Value.HoursZeroContractRate2Minutes;
                    }

                    hoursZeroContractMinutes = hoursZeroContractMinutes + wm.Value.HoursZeroContractMinutes;
                    isZeroContracter = false;
                }

                miscPayMinutes = miscPayMinutes + wm.Value.MiscPayMinutes;
                juryServiceMinutes = juryServiceMinutes + wm.Value.JuryServiceMinutes;
                sickMinutes = sickMinutes + wm.Value.SickMinutes;
                unpaidSickMinutes = unpaidSickMinutes + wm.Value.UnpaidSickMinutes;
                longtermSickMinutes = longtermSickMinutes + wm.Value.LongTermSickMinutes;
            }

            //Minus contract minutes from additional/all worked minutes - IF NOT A ZERO CONTRACTER
            if (isZeroContracter)
            {
                // A shortfall becomes a negative unpaid absence figure in one of the two buckets,
                // chosen by isLondonWeighting. With a 2000-minute contract and 1800 additional
                // minutes, the bucket gets -200 and additionalMinutes becomes 0. With 2300,
                // additionalMinutes becomes 300 and the bucket is 0.
                if (additionalMinutes - totalContractMinutes < 0)
                {
                    if (isLondonWeighting)
                    {
                        unpaidAbsenceLondonWeightingMinutes = additionalMinutes - totalContractMinutes;
                    }
                    else
                    {
                        unpaidAbsenceMinutes = additionalMinutes - totalContractMinutes;
                    }
                    additionalMinutes = 0;
                }
                else
                {
                    additionalMinutes = additionalMinutes - totalContractMinutes;

                    if (isLondonWeighting)
                    {
                        unpaidAbsenceLondonWeightingMinutes = 0;
                    }
                    else
                    {
                        unpaidAbsenceMinutes = 0;
                    }
                }

                // allMinutes keeps only a shortfall: 2300 against 2000 gives 0, while 1800 against
                // 2000 gives -200.
                if ((allMinutes - totalContractMinutes) > 0)
                {
                    allMinutes = 0;
                }
                else
                {
                    allMinutes = allMinutes - totalContractMinutes;
                }
            }

            //This will apply to annual reconciliation periods if the contract has changed during the period - only count unpaids in the last payroll
            if (isAnnualReconciliation && !isLastPeriod)
            {
                // For annual reconciliation, only the last period keeps the additional and unpaid
                // figures; earlier periods export 0 for them.
                additionalMinutes = 0;
                unpaidAbsenceMinutes = 0;
                unpaidAbsenceLondonWeightingMinutes = 0;
            }

            holidayZeroMinutes = 0;

            // Uses the status of the last week enumerated and truncates the decimal sum to an int
            // before storing it.
            regularMinutes = employeeStatus == (int)SelvevoEmployeeStatus.OnSalary ? (int)(minutesWorked) : 0;
        }

        public void CalculateZaldeViaTotalValues(short businessDayStart)
        {
            //Calculate contract balance for the employee for the payroll period
            CalculateContractBalance(false);

            // Zeroing here means the overtime tiers read later reflect only the weeks of this
            // period, not any earlier calculation on the same instance.
            runningBalance = 0;

            for (int w = 0; w < contractPeriod.NoOfWeeksInReconciliationPeriod; w++)
            {
                DateTime currentWeekStartDate = contractPeriod.ReconciliationPeriodStart.AddDays(w * 7);
                DateTime currentWeekEndDate = currentWeekStartDate.AddDays(6);
                CalculateZaldeViaWeeklyValues(w + 1, currentWeekStartDate, currentWeekEndDate, businessDayStart);
            }
        }

        /// <summary>
        /// Must run after CalculateZaldeViaTotalValues, since both overtime outputs are derived
        /// from runningBalance, not from the weekly sums. Status comes from the employee's current
        /// EmployeeStatusID, applied to all weeks alike, not looked up per week.
        /// </summary>
        public void GetZaldeViaPayrollExportValues(PayrollEmployee employee, double tieredOTTreshold, out double baseMinutes, out double weekdayAllowanceMinutes, out double saturdayAllowanceMinutes, out double sundayAllowanceMinutes, out double holidayMinutes, out double otMinutes, out double ot2Minutes, out short mealAllowanceShifts, out short openDutyShifts, out short closeDutyShifts, out double sickMinutes, out double annualLeaveMinutes, out double timeInLieuAccruedMinutes, out double timeInLieuTakenMinutes, out double compassionateLeaveMinutes, out double parentalLeaveMinutes, out double longServiceLeaveMinutes, out double juryDutyMinutes, out double leaveWithoutPayMinutes, out double meetingMinutes, out double compensationLeaveMinutes, out double otherLeaveMinutes)
        {
            decimal minutesWorked = 0;
            baseMinutes = 0;
            weekdayAllowanceMinutes = 0;
            saturdayAllowanceMinutes = 0;
            sundayAllowanceMinutes = 0;
            holidayMinutes = 0;
            otMinutes = 0;
            ot2Minutes = 0;
            mealAllowanceShifts = 0;
            openDutyShifts = 0;
            closeDutyShifts = 0;
            sickMinutes = 0;
            annualLeaveMinutes = 0;
            timeInLieuAccruedMinutes = 0;
            timeInLieuTakenMinutes = 0;
            compassionateLeaveMinutes = 0;
            parentalLeaveMinutes = 0;
            longServiceLeaveMinutes = 0;
            juryDutyMinutes = 0;
            leaveWithoutPayMinutes = 0;
            meetingMinutes = 0;
            compensationLeaveMinutes = 0;
            otherLeaveMinutes = 0;

            byte employeeStatus = employee.EmployeeStatusID;

            foreach (KeyValuePair<int, ZaldeViaWeeklyMinutes> wm in weeklyMinutesZaldeVia)
            {
                if (employeeStatus != (int)ZaldeViaEmployeeStatus.OnZeroContract)
                {
                    minutesWorked = minutesWorked + (decimal)wm.Value.MinutesWorked;
                }

                weekdayAllowanceMinutes = weekdayAllowanceMinutes + wm.Value.WeekdayAllowanceMinutes;
                saturdayAllowanceMinutes = saturdayAllowanceMinutes + wm.Value.SaturdayAllowanceMinutes;
                sundayAllowanceMinutes = sundayAllowanceMinutes + wm.Value.SundayAllowanceMinutes;
                holidayMinutes = holidayMinutes + wm.Value.HolidayMinutes;
                // These weekly overtime sums are overwritten by the running-balance tiering below,
                // so they do not reach the export.
                otMinutes = otMinutes + wm.Value.OvertimeMinutes;
                ot2Minutes = ot2Minutes + wm.Value.Overtime2Minutes;
                sickMinutes = sickMinutes + wm.Value.SickMinutes;
                annualLeaveMinutes = annualLeaveMinutes + wm.Value.AnnualLeaveMinutes;
                timeInLieuAccruedMinutes = timeInLieuAccruedMinutes + wm.Value.TimeInLieuAccruedMinutes;
                timeInLieuTakenMinutes = timeInLieuTakenMinutes + wm.Value.TimeInLieuTakenMinutes;
                compassionateLeaveMinutes = compassionateLeaveMinutes + wm.Value.CompassionateLeaveMinutes;
                parentalLeaveMinutes = parentalLeaveMinutes + wm.Value.ParentalLeaveMinutes;
                longServiceLeaveMinutes = longServiceLeaveMinutes + wm.Value.LongServiceLeaveMinutes;
                juryDutyMinutes = juryDutyMinutes + wm.Value.JuryDutyMinutes;
                leaveWithoutPayMinutes = leaveWithoutPayMinutes + wm.Value.LeaveWithoutPayMinutes;
                meetingMinutes = meetingMinutes + wm.Value.MeetingMinutes;
                compensationLeaveMinutes = compensationLeaveMinutes + wm.Value.CompensationLeaveMinutes;
                otherLeaveMinutes = otherLeaveMinutes + wm.Value.OtherLeaveMinutes;
            }

            // The shift counts come from the MealAllowance, OpenDuty and CloseDuty properties,
            // added to outputs that start at 0.
            mealAllowanceShifts = (short)(mealAllowanceShifts + mealAllowance);
            openDutyShifts = (short)(openDutyShifts + openDuty);
            closeDutyShifts = (short)(closeDutyShifts + closeDuty);

            // Minutes up to the threshold are first-tier overtime and the excess is second-tier. A
            // balance of 750 with a threshold of 600 gives 600 and 150. A balance of 400 gives 400
            // and 0.
            if (runningBalance > (decimal)tieredOTTreshold)
            {
                ot2Minutes = (double)runningBalance - tieredOTTreshold;
                otMinutes = tieredOTTreshold;
            }
            else
            {
                otMinutes = (double)runningBalance;
                ot2Minutes = 0;
            }

            // A negative running balance, meaning fewer minutes than contracted, exports as 0
            // overtime rather than a negative value.
            if (otMinutes < 0)
            {
                otMinutes = 0;
            }
            if (ot2Minutes < 0)
            {
                ot2Minutes = 0;
            }

            //If casual worker base minutes = 0
            if (employeeStatus != (int)ZaldeViaEmployeeStatus.OnZeroContract)
            {
                // Base minutes are worked minutes after removing the weekday, Saturday and Sunday
                // allowance minutes, floored at 0. For example, 2400 worked minus 300, 200 and 100
                // gives 1800. Zero-contract employees keep 0.
                baseMinutes = Math.Max((double)minutesWorked - weekdayAllowanceMinutes - saturdayAllowanceMinutes - sundayAllowanceMinutes, 0);
            }
        }

        /// <summary>
        /// Uses the same tiering as the full export, but needs only the running balance left by
        /// CalculateZaldeViaTotalValues.
        /// </summary>
        public void GetZaldeViaPayrollExportValuesForOT(double tieredOTTreshold, out double otMinutes, out double ot2Minutes)
        {
            // A balance of 750 with a threshold of 600 gives 600 and 150. A negative balance such
            // as -100 is clamped to 0 and 0.
            otMinutes = 0;
            ot2Minutes = 0;

            if (runningBalance > (decimal)tieredOTTreshold)
            {
                ot2Minutes = (double)runningBalance - tieredOTTreshold;
                otMinutes = tieredOTTreshold;
            }
            else
            {
                otMinutes = (double)runningBalance;
            }

            if (otMinutes < 0)
            {
                otMinutes = 0;
            }
            if (ot2Minutes < 0)
            {
                ot2Minutes = 0;
            }
        }

        /// <summary>
        /// Expands a day's zone rules into one entry per minute, keyed from businessDayStart up to
        /// businessDayStart + 1439. With a start of 390, keys run from 390 to 1829, so a rule only
        /// covers minutes whose key lies inside its Start-to-End range. Minutes matching no rule
        /// get no entry.
        /// </summary>
        public Dictionary<int, ZoneRule> GetZoneRuleDictionary(List<ZoneRule> zoneRules, double zoneHolidayMultiplier, short businessDayStart = 0)
        {
            Dictionary<int, ZoneRule> dictionary = new Dictionary<int, ZoneRule>();

            /*
             The minutes in the Zone Rules are based on a business day. This means that those minutes fall between 12am -> 23:59pm.
             The business day start contained within the location however allows the minute for this start point to slide.
             So if the location is set to start time 6:30am the minute for a typical 12am start will now become 6:30am.
             This means the rest of the day in minutes would need to become 6:29am, 6:28am, etc. The startDay time is matched up to the first key.

                                                          START DAY
                                                              |
             0 1 2 3 4 5 6 7 8 9 10 11           0 1 2 3 .....| 9 10 11
             |---------------------------         |--------------------------
             
             */

            for (short m = businessDayStart; m < (1440 + businessDayStart); m++) //Add the days minutes into a dictionary for quick lookup later. Max = 1440 minutes in a day.
            {
                // Rules are checked in list order, and the break keeps the first match, so where
                // ranges overlap the earlier rule wins. End is exclusive: a rule from 0 to 360
                // covers keys 0 through 359.
                foreach (ZoneRule zoneRule in zoneRules)
                {
                    if (m >= zoneRule.Start && m < zoneRule.End)
                    {
                        // A rule without its own holiday multiplier takes the zone-wide one. Each
                        // minute gets its own copy of the rule, so later changes to one minute's
                        // entry do not affect others.
                        ZoneRule tempZoneRule = new ZoneRule(m, zoneRule.Multiplier, zoneRule.HolidayMultiplier ?? zoneHolidayMultiplier);

                        foreach (ZoneRuleMultiplier zoneRuleMultiplier in zoneRule.Multipliers)
                        {
                            // Multipliers are cloned for the same reason, so per-minute entries do
                            // not share multiplier objects with the source rule or with each
                            // other.
                            tempZoneRule.Multipliers.Add(zoneRuleMultiplier.Clone());
                        }

                        dictionary.Add(m, tempZoneRule);
                        break;
                    }
                }

            }

            return dictionary;
        }

        #region Employee DailyMinutes (Activities)

        /// <summary>
        /// Appends to any list already stored for the date instead of replacing it, so calling
        /// twice for the same day merges both sets of entries and both are counted in every weekly
        /// pass.
        /// </summary>
        public void AddDailyMinutesWorked(DateTime date, List<DailyMinutes> dailyMinutes)
        {
            if (!this.dailyMinutes.ContainsKey(date))
            {
                this.dailyMinutes.Add(date, new List<DailyMinutes>());
            }

            this.dailyMinutes[date].AddRange(dailyMinutes);
        }

        #endregion

        #region Employee ClockPunches

        /// <summary>
        /// Same append-per-date behaviour as the daily minutes. Nothing shown reads clockPunches
        /// except through the public property.
        /// </summary>
        public void AddClockPunches(DateTime date, List<ClockPunch> clockPunches)
        {
            if (!this.clockPunches.ContainsKey(date))
            {
                this.clockPunches.Add(date, new List<ClockPunch>());
            }

            this.clockPunches[date].AddRange(clockPunches);
        }

        #endregion

        #region Shift Info

        /// <summary>
        /// Adds the three counters to any values already stored for the date, so repeated calls for
        /// the same day accumulate. Each counter is a short, so a sum past its range wraps around.
        /// </summary>
        public void AddToZaldeViaShiftInfo(DateTime date, short mealAllowance, short openDuty, short closeDuty)
        {
            if (!zaldeViaShiftInfo.ContainsKey(date))
            {
                zaldeViaShiftInfo.Add(date, new ZaldeViaShiftInfo());
            }

            zaldeViaShiftInfo[date].MealAllowanceShift += mealAllowance;
            zaldeViaShiftInfo[date].OpenDutyShift += openDuty;
            zaldeViaShiftInfo[date].CloseDutyShift += closeDuty;
        }

        #endregion
    }
}
