/*
 * Each test builds a Zone, loads entries through Week and runs one country's calculation, then
 * reads the figures from that country's export method, all in minutes. An entry gives a day offset
 * plus a start and an end as minutes after midnight; Rule adds one premium window to a weekday.
 * The contract is 2400 minutes a week, and the expected overtime and shortfall figures are
 * measured against it. The last test checks the per-minute rule dictionary on its own.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Xunit;

namespace ESSMobile.Tests
{
    /// <summary>
    /// One week of daily minutes (Monday 3 March 2025 on) loaded for an employee, run through a
    /// country's Calculate...TotalValues and summed by its Get...PayrollExportValues.
    /// </summary>
    public class PayrollMinutesTests
    {
        static readonly DateTime Monday = new DateTime(2025, 3, 3);

        /// <summary>
        /// Fixes employee 7 at store 3, which the German test reads back as
        /// balances[3].ContractBalances[7], and sets a contract period covering the seven days from
        /// Monday.
        /// </summary>
        static ExtendedPayrollMinutes Week(PayrollEmployee employee, Zone zone, params (int day, ActivityWorkTypes type, short start, short end)[] entries)
        {
            employee.EmployeeID = 7;
            employee.StoreID = 3;
            employee.StartDate = new DateTime(2024, 1, 1);
            var payroll = new ExtendedPayrollMinutes(employee)
            {
                Zone = zone,
                ContractPeriod = new ContractPeriod { ReconciliationPeriodStart = Monday, ReconciliationPeriodEnd = Monday.AddDays(6) },
                EmployeeContract = new EmployeeContract { ContractTypeID = zone.ContractTypeID, MinutesPerWeek = 2400 },
            };
            foreach (var entry in entries)
            {
                // One reconciled, present DailyMinutes per entry, with MinutesWorked taken as end
                // minus start.
                payroll.AddDailyMinutesWorked(Monday.AddDays(entry.day), new List<DailyMinutes>
                {
                    new DailyMinutes { ActivityType = entry.type, ActivityTypeID = 1, IsReconciled = true, IsPresent = true, Start = entry.start, End = entry.end, MinutesWorked = entry.end - entry.start },
                });
            }
            return payroll;
        }

        /// <summary>
        /// One window on a day of the week, with Start and End in minutes after midnight, stored in
        /// ZoneRules under the DayOfWeek value.
        /// </summary>
        static List<ZoneRule> Rule(short start, short end, double multiplier)
        {
            return new List<ZoneRule> { new ZoneRule { Start = start, End = end, Multiplier = multiplier } };
        }

        [Fact]
        public void NetherlandsPaysPremiumWindowMinutesAsAllowances()
        {
            var zone = new Zone();
            zone.ZoneRules[(byte)DayOfWeek.Monday] = Rule(1080, 1440, 1.5);
            zone.ZoneRules[(byte)DayOfWeek.Tuesday] = Rule(720, 1440, 2);
            // Monday 900 to 1140 meets the 1.5 window at 1080 to 1140, and Tuesday 540 to 780
            // meets the 2.0 window at 720 to 780, 60 minutes each. The two shifts are 240 minutes
            // each, 480 in all.
            var payroll = Week(new PayrollEmployee(), zone, (0, ActivityWorkTypes.Regular, 900, 1140), (1, ActivityWorkTypes.Regular, 540, 780));

            payroll.CalculateNLTotalValues(new List<ExtendedEmployeeBank>(), 0);
            payroll.GetNLPayrollExportValues(payroll.Employee, out int dgsn, out int wd, out double allowance50, out double allowance25, out double allowance100, out _, out _, out double regularHours, out _, out _, out _, out _);

            // The 1.5 window fills allowance50 and the 2.0 window fills allowance100; nothing
            // falls in allowance25.
            Assert.Equal(60, allowance50);
            Assert.Equal(60, allowance100);
            Assert.Equal(0, allowance25);
            Assert.Equal(480, regularHours);
            // Two days were worked, so both counts are 2.
            Assert.Equal((2, 2), (dgsn, wd));
        }

        [Fact]
        public void UKPaysWeeklyOvertimeAndBankHolidays_SickPastTheBalanceIsUnpaidNotBasicPay()
        {
            var zone = new Zone { OvertimeThresholdByWeek = 40, OverTimeMultiplier = 1.5 };
            var employee = new PayrollEmployee { StatEligible = true, OvertimeEligible = true, RunningSickBalance = 300 };
            // Four regular days of 540 minutes (2160), Friday sick for 480 against a 300 balance,
            // and Saturday holiday for 240.
            var payroll = Week(employee, zone, (0, ActivityWorkTypes.Regular, 540, 1080), (1, ActivityWorkTypes.Regular, 540, 1080), (2, ActivityWorkTypes.Regular, 540, 1080),
                (3, ActivityWorkTypes.Regular, 540, 1080), (4, ActivityWorkTypes.Sick, 540, 1020), (5, ActivityWorkTypes.Holiday, 540, 780));

            payroll.CalculateUKAndIrelandTotalValues(new List<ExtendedEmployeeBank>(), 0, false);
            payroll.GetUKAndIrelandPayrollExportValues(employee, out double weeklyOT050, out double bankHoliday, out double basicPay, out double ot100, out _, out _, out _, out double paidSick, out double unpaidSick, out _, out _, out _, out _);

            // 2160 regular and 300 of the 480 sick minutes paid: 2460 worked, 60 past the week's 2400.
            Assert.Equal(60 * 1.5 * 0.5, weeklyOT050);
            // The 240 Saturday holiday minutes count as bank holiday.
            Assert.Equal(240, bankHoliday);
            Assert.Equal(60, ot100);
            // 300 sick minutes use up the balance and the other 180 are unpaid.
            Assert.Equal((300, 180), (paidSick, unpaidSick));
            // The 60 overtime minutes are taken out of basic pay: 2160 - 60 = 2100.
            Assert.Equal(2160 - 60, basicPay);
        }

        [Fact]
        public void GermanyWeighsTheWeekAgainstThresholdAndContract()
        {
            var zone = new Zone { OvertimeThresholdByWeek = 40, OverTimeMultiplier = 1.25, ContractTypeID = 1 };
            zone.ZoneRules[(byte)DayOfWeek.Friday] = Rule(1320, 1440, 1.25);
            var employee = new PayrollEmployee { PremiumEligible = true };
            // Four days of 600 (2400), Friday 1200 to 1440 (240) and Sunday 600 to 720 (120) make
            // 2760; Friday's 1320 to 1440 window covers 120 of them.
            var payroll = Week(employee, zone, (0, ActivityWorkTypes.Regular, 480, 1080), (1, ActivityWorkTypes.Regular, 480, 1080), (2, ActivityWorkTypes.Regular, 480, 1080),
                (3, ActivityWorkTypes.Regular, 480, 1080), (4, ActivityWorkTypes.Regular, 1200, 1440), (6, ActivityWorkTypes.Regular, 600, 720));
            // An opening contract balance of 50, offset against the week's overtime and carried
            // into the running balance.
            payroll.InitialContractBalance = 50;
            var balances = new Dictionary<int, EmployeeContractBalance>();

            payroll.CalculateDETotalValues(new List<ExtendedEmployeeBank>(), 0);
            payroll.UpdateContractBalance(balances);
            payroll.GetDEPayrollExportValues(employee, out double weeklyOT, out _, out double basicPaySalaried, out _, out double sundayPremium, out double regular, out _, out _, out _, out _, out _, out _, out double nightWork, out _);

            // 360 minutes over the 2400 contract at 1.25 is 450, less the opening balance of 50:
            // 400.
            Assert.Equal((2760 - 2400) * 1.25 - 50, weeklyOT);
            Assert.Equal(2760, regular);
            Assert.Equal(2760, basicPaySalaried);
            // The 120 minutes in Friday's window are night work, and the 120 Sunday minutes earn
            // the Sunday premium.
            Assert.Equal(120, nightWork);
            Assert.Equal(120, sundayPremium);
            // The week's 360 surplus is stored under store 3 and employee 7, and the running
            // balance adds it to the opening 50.
            Assert.Equal(360, balances[3].ContractBalances[7]);
            Assert.Equal(50 + 360, payroll.RunningBalance);
        }

        [Fact]
        public void SelvevoBooksAShortfallAgainstTheContractAsUnpaidAbsence()
        {
            var zone = new Zone { ContractTypeID = 1 };
            // Four regular days of 480 (1920) and Friday 480 of unpaid sick, with no weekly
            // threshold on the zone.
            var payroll = Week(new PayrollEmployee(), zone, (0, ActivityWorkTypes.Regular, 540, 1020), (1, ActivityWorkTypes.Regular, 540, 1020), (2, ActivityWorkTypes.Regular, 540, 1020),
                (3, ActivityWorkTypes.Regular, 540, 1020), (4, ActivityWorkTypes.SickUnpaid, 540, 1020));

            payroll.CalculateSelvevoTotalValues(0);
            payroll.GetSelvevoPayrollExportValues(1, false, 0, true, false, out double additional, out _, out _, out _, out _, out _, out double unpaidAbsence, out _, out _, out double unpaidSick, out _, out double all);

            Assert.Equal(2400, payroll.EmployeeContract.ContractTotal);
            Assert.Equal(0, additional);
            // The 2400 contract less 1920 regular leaves a 480 shortfall, booked as -480 unpaid
            // absence, while the Friday minutes are reported as 480 unpaid sick.
            Assert.Equal(-480, unpaidAbsence);
            Assert.Equal(480, unpaidSick);
            Assert.Equal(0, all);
            Assert.Equal(1920, payroll.RegularMinutes);
        }

        [Fact]
        public void ZaldeViaTiersOvertimeFromTheRunningBalance()
        {
            var zone = new Zone { ContractTypeID = 1, OvertimeThresholdByWeek = 40 };
            zone.ZoneRules[(byte)DayOfWeek.Saturday] = Rule(0, 1440, 1.5);
            var employee = new PayrollEmployee { EmployeeStatusID = 5 };
            // Five days of 540 (2700) plus Saturday 600 to 840 (240) make 2940 worked; Sunday's
            // 456 minutes are annual leave.
            var payroll = Week(employee, zone, (0, ActivityWorkTypes.Regular, 540, 1080), (1, ActivityWorkTypes.Regular, 540, 1080), (2, ActivityWorkTypes.Regular, 540, 1080),
                (3, ActivityWorkTypes.Regular, 540, 1080), (4, ActivityWorkTypes.Regular, 540, 1080), (5, ActivityWorkTypes.Regular, 600, 840), (6, ActivityWorkTypes.AnnualLeave, 0, 456));

            payroll.CalculateZaldeViaTotalValues(0);
            // With 480 passed in, the 540 minutes over 2400 split into 480 of first-tier and 60 of
            // second-tier overtime.
            payroll.GetZaldeViaPayrollExportValues(employee, 480, out double baseMinutes, out double weekday, out double saturday, out _, out _, out double ot, out double ot2, out _, out _, out _, out _, out double annualLeave, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);

            // The Saturday minutes, all inside the full-day 1.5 window, are reported as saturday
            // and left out of base, leaving 2700.
            Assert.Equal(2940 - 240, baseMinutes);
            Assert.Equal((0, 240), (weekday, saturday));
            Assert.Equal((480, 2940 - 2400 - 480), (ot, ot2));
            Assert.Equal(456, annualLeave);

            // A balance under the threshold is all first-tier overtime.
            payroll.GetZaldeViaPayrollExportValues(employee, 600, out _, out _, out _, out _, out _, out ot, out ot2, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
            Assert.Equal((2940 - 2400, 0), (ot, ot2));
        }

        [Fact]
        public void ZoneRuleDictionaryRunsOneDayFromTheBusinessDayStart()
        {
            // A multiplier object attached to the second rule, used below to check that the
            // dictionary holds a copy of it.
            var multiplier = new ZoneRuleMultiplier(4, 1.75, 2.5);
            var rules = new List<ZoneRule>
            {
                new ZoneRule { Start = 0, End = 400, Multiplier = 1.25, HolidayMultiplier = 3 },
                new ZoneRule { Start = 1380, End = 1500, Multiplier = 1.5, Multipliers = new List<ZoneRuleMultiplier> { multiplier } },
            };

            // From a business day start of 390, the first rule gives minutes 390 to 399 (10 keys)
            // and the second gives 1380 to 1499 (120 keys); 389 falls before the start, so it is
            // absent.
            var dictionary = new ExtendedPayrollMinutes(new PayrollEmployee()).GetZoneRuleDictionary(rules, 2, 390);

            Assert.Equal(10 + 120, dictionary.Count);
            Assert.False(dictionary.ContainsKey(389));
            Assert.Equal((1.25, 3.0), (dictionary[399].Multiplier, dictionary[399].HolidayMultiplier.Value));
            // The second rule sets no holiday multiplier, yet it reads back 2.0, the same value as
            // the second argument passed in.
            Assert.Equal((1.5, 2.0), (dictionary[1499].Multiplier, dictionary[1499].HolidayMultiplier.Value));
            // Each minute's entry has Start set to its own minute, not to the rule's start.
            Assert.Equal((short)1499, dictionary[1499].Start);
            // Multiplier lists are copied per entry: each holds a different object carrying the
            // same 1.75.
            Assert.NotSame(multiplier, dictionary[1380].Multipliers[0]);
            Assert.Equal(1.75, dictionary[1380].Multipliers[0].Multiplier);
        }
    }
}
