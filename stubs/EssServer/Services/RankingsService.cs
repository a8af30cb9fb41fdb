// Stand-in for the company's ESS server: its Rankings service (an employee's performance, ranks,
// leaderboards and streaks), computed from the daily figures (EssData.Rankings.cs) as of the day
// the app asks about. Columns are named by the KPI's EmployeeRanking: KPI1Value, KPI2StoreRank...
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;

namespace EssServer.Services
{
    public class RankingsService : ServiceBase
    {
        static readonly string[] TimePeriods = { "WTD", "PTD", "QTD" };

        public RankingsService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// Lifetime, WTD, PTD and QTD figures of each ranked KPI, the sales target and the days
        /// worked (segments) and those that met the sales target, and the sales of the last seven
        /// days for the weekly chart.
        /// </summary>
        public object GetEmployeePerformance(ActiveSession session, int storeID, string employeeNumber, DateTime yesterday)
        {
            EmployeeRecord employee = FindEmployee(storeID, employeeNumber);
            if (employee == null)
                return null;
            string salesKPI = Data.SystemOptions.EmployeeReportingTargetKPI;

            var periods = TimePeriods.Select(period =>
            {
                DateTime from = PeriodStart(period, yesterday);
                var item = Values(employee, from, yesterday);
                var sales = FiguresOf(employee, salesKPI, from, yesterday).ToList();
                item["TimePeriod"] = period;
                item["SalesTarget"] = sales.Sum(f => f.Target);
                item["SegmentCount"] = sales.Count;
                item["SegmentSuccessCount"] = sales.Count(f => f.Value >= f.Target);
                return item;
            }).ToList();

            return new
            {
                LifeTimeSales = Values(employee, DateTime.MinValue, yesterday),
                EmployeeDashboard = FiguresOf(employee, salesKPI, yesterday.AddDays(-6), yesterday).Select(f => new { Date = f.LocalDate, f.Value, f.Target }),
                TimePeriodPerformance = periods,
            };
        }

        /// <summary>
        /// The employee's rank by percent to target among the store's, the location's and the
        /// company's employees, per period and ranked KPI, with the ranks of the period before.
        /// </summary>
        public object GetEmployeeRanks(ActiveSession session, int storeID, string employeeNumber, DateTime yesterday)
        {
            EmployeeRecord employee = FindEmployee(storeID, employeeNumber);
            if (employee == null)
                return null;
            string location = Data.LocationOf(employee.StoreID);
            var ranked = Data.Employees.Where(e => Data.Figures.Any(f => f.EmployeeID == e.EmployeeID)).ToList();
            var ranks = new List<Dictionary<string, object>>();

            foreach (string period in TimePeriods)
            {
                var item = new Dictionary<string, object> { ["TimePeriod"] = period };
                foreach (KPI kpi in RankedKPIs())
                {
                    DateTime start = PeriodStart(period, yesterday);
                    foreach (var (prefix, from, to) in new[] { ("", start, yesterday), ("Previous", PeriodStart(period, start.AddDays(-1)), start.AddDays(-1)) })
                    {
                        var scores = PercentsToTarget(kpi.Name, from, to);
                        item[$"{prefix}KPI{kpi.EmployeeRanking}StoreRank"] = RankOf(employee, scores, e => e.StoreID == employee.StoreID);
                        item[$"{prefix}KPI{kpi.EmployeeRanking}LocationRank"] = RankOf(employee, scores, e => Data.LocationOf(e.StoreID) == location);
                        item[$"{prefix}KPI{kpi.EmployeeRanking}CompanyRank"] = RankOf(employee, scores, e => true);
                    }
                }
                ranks.Add(item);
            }

            return new
            {
                TimePeriodRanks = ranks,
                StoreCount = ranked.Count(e => e.StoreID == employee.StoreID),
                LocationCount = ranked.Count(e => Data.LocationOf(e.StoreID) == location),
                CompanyCount = ranked.Count,
                Data.Rankings.BottomLocationType,
                Data.Rankings.TopLocationType,
            };
        }

        /// <summary>
        /// Per ranked KPI, the company's top five by period-to-date percent to target, and the
        /// employee wherever they stand; previous ranks are those of the period before.
        /// </summary>
        public object GetEmployeeLeaderboards(ActiveSession session, int storeID, string employeeNumber, DateTime yesterday)
        {
            EmployeeRecord employee = FindEmployee(storeID, employeeNumber);
            if (employee == null)
                return null;
            var leaderboards = new Dictionary<string, object>();

            foreach (KPI kpi in RankedKPIs())
            {
                DateTime start = PeriodStart("PTD", yesterday);
                leaderboards[$"KPI{kpi.EmployeeRanking}Leaderboards"] = Leaderboard(employee,
                    PercentsToTarget(kpi.Name, start, yesterday),
                    PercentsToTarget(kpi.Name, PeriodStart("PTD", start.AddDays(-1)), start.AddDays(-1)));
            }

            return leaderboards;
        }

        /// <summary>
        /// Per ranked KPI (the first three), the employee's streak of days worked in a row that met
        /// the target, up to yesterday, and the company's top five streaks (previous ranks: as of
        /// the day before).
        /// </summary>
        public object GetEmployeeStreaks(ActiveSession session, int storeID, string employeeNumber, DateTime yesterday)
        {
            EmployeeRecord employee = FindEmployee(storeID, employeeNumber);
            if (employee == null)
                return null;
            var streaks = new Dictionary<string, object>();

            foreach (KPI kpi in RankedKPIs().Where(k => k.EmployeeRanking <= 3))
            {
                var current = Streaks(kpi.Name, yesterday);
                streaks[$"KPI{kpi.EmployeeRanking}StreakValue"] = current.TryGetValue(employee, out double streak) ? (int)streak : 0;
                streaks[$"KPI{kpi.EmployeeRanking}StreakLeaderboards"] = Leaderboard(employee, current, Streaks(kpi.Name, yesterday.AddDays(-1)));
            }

            return streaks;
        }

        #region Figures

        EmployeeRecord FindEmployee(int storeID, string employeeNumber)
        {
            return Data.Employees.FirstOrDefault(e => e.EmployeeNumber == employeeNumber && e.StoreID == storeID);
        }

        IEnumerable<KPI> RankedKPIs()
        {
            return Data.KPIs.Where(k => k.EmployeeRanking >= 1 && k.EmployeeRanking <= 5);
        }

        IEnumerable<FigureRecord> FiguresOf(EmployeeRecord employee, string kpi, DateTime from, DateTime to)
        {
            return Data.Figures.Where(f => f.EmployeeID == employee.EmployeeID && f.KPI == kpi && f.LocalDate >= from.Date && f.LocalDate <= to.Date).OrderBy(f => f.LocalDate);
        }

        /// <summary>
        /// The first day of the period that holds the date: its fiscal week, its period of four
        /// weeks (13 a year) or its quarter of 13 weeks.
        /// </summary>
        DateTime PeriodStart(string period, DateTime date)
        {
            FiscalWeek week = Data.FiscalCalendar.GetWeeks().FirstOrDefault(w => w.WeekStartingDate <= date.Date && date.Date <= w.WeekEndingDate);
            if (week == null)
                return date.Date;
            int weeksBefore = period == "PTD" ? (week.Week - 1) % 4 : period == "QTD" ? (week.Week - 1) % 13 : 0;
            return week.WeekStartingDate.AddDays(-7 * weeksBefore);
        }

        /// <summary>
        /// KPI{n}Value of each ranked KPI over the days: the sales KPI adds up, the others (rates)
        /// are averaged over the days worked.
        /// </summary>
        Dictionary<string, object> Values(EmployeeRecord employee, DateTime from, DateTime to)
        {
            var values = new Dictionary<string, object>();

            foreach (KPI kpi in RankedKPIs())
            {
                var figures = FiguresOf(employee, kpi.Name, from, to).Select(f => f.Value).DefaultIfEmpty(0);
                values[$"KPI{kpi.EmployeeRanking}Value"] = kpi.Name == Data.SystemOptions.EmployeeReportingTargetKPI ? figures.Sum() : figures.Average();
            }

            return values;
        }

        /// <summary>
        /// Each employee's value as a percent of target over the days, for those with figures.
        /// </summary>
        Dictionary<EmployeeRecord, double> PercentsToTarget(string kpi, DateTime from, DateTime to)
        {
            var scores = new Dictionary<EmployeeRecord, double>();

            foreach (EmployeeRecord employee in Data.Employees)
            {
                var figures = FiguresOf(employee, kpi, from, to).ToList();
                if (figures.Sum(f => f.Target) > 0)
                    scores[employee] = figures.Sum(f => f.Value) / figures.Sum(f => f.Target) * 100;
            }

            return scores;
        }

        /// <summary>
        /// Each employee's count of days worked in a row, back from the date, that met the target.
        /// </summary>
        Dictionary<EmployeeRecord, double> Streaks(string kpi, DateTime date)
        {
            var streaks = new Dictionary<EmployeeRecord, double>();

            foreach (EmployeeRecord employee in Data.Employees)
            {
                var figures = FiguresOf(employee, kpi, DateTime.MinValue, date).Reverse().ToList();
                if (figures.Count > 0)
                    streaks[employee] = figures.TakeWhile(f => f.Value >= f.Target).Count();
            }

            return streaks;
        }

        /// <summary>
        /// 1 + the number of employees among those chosen that scored higher; 0 when unscored.
        /// </summary>
        static int RankOf(EmployeeRecord employee, Dictionary<EmployeeRecord, double> scores, Func<EmployeeRecord, bool> among)
        {
            return scores.TryGetValue(employee, out double score) ? 1 + scores.Count(s => among(s.Key) && s.Value > score) : 0;
        }

        /// <summary>
        /// The company's top five by score, and the employee if below them.
        /// </summary>
        static List<object> Leaderboard(EmployeeRecord employee, Dictionary<EmployeeRecord, double> scores, Dictionary<EmployeeRecord, double> previous)
        {
            return scores.OrderByDescending(s => s.Value).ThenBy(s => s.Key.Name)
                .Where((s, index) => index < 5 || s.Key == employee)
                .Select(s => (object)new
                {
                    s.Key.EmployeeNumber,
                    s.Key.StoreID,
                    s.Key.FileID,
                    StoreEmployee = s.Key.Name,
                    CompanyRank = RankOf(s.Key, scores, e => true),
                    PreviousCompanyRank = RankOf(s.Key, previous, e => true),
                    KPIValue = s.Value,
                })
                .ToList();
        }

        #endregion
    }
}
