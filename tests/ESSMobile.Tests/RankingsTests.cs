/*
 * Drives the app, logged in as amartin (employee 101), through the Performance, Rankings,
 * Leaderboard and Streaks screens and checks what they show. Expected values come either from the
 * server's live figures or from the server's own Rankings responses, fetched with the app's
 * current session. Every test logs in first, so the session used by Post exists before any
 * request. One test adds figures to the shared data for a single day and removes them in a finally
 * block, so the other tests in the "App" collection see the data unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ESS.services.Classes;
using EssServer;
using Newtonsoft.Json;
using SkiaSharp;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class RankingsTests
    {
        readonly AppFixture app;

        public RankingsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Returns the output of the wait and screen commands joined together, so callers can
        /// search one string for labels.
        /// </summary>
        string OpenPerformance()
        {
            app.LogIn("amartin", "Welcome1");
            app.Phone.Run("tab More");
            app.Phone.Run("tap Performance");
            app.Phone.Run("tap performance.svg");
            return app.Phone.Run("wait 100") + app.Phone.Run("screen");
        }

        /// <summary>
        /// Sends the logged-in app's session with store 3, employee E101 and yesterday as
        /// yyyy-MM-dd, then reads the body as T. It must run after a login, because the session
        /// comes from App.Singleton.Employee.
        /// </summary>
        async Task<T> Post<T>(string operation)
        {
            var response = await app.Server.PostAsync("Rankings/" + operation, new { session = App.Singleton.Employee.Session, storeID = 3, employeeNumber = "E101", yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") });
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public void PerformanceShowsLifetimeSalesKPIRowsAndTheWeeklyChart()
        {
            // Lifetime sales are every Sales figure of employee 101 dated before today; today's
            // figures are left out of the expected total.
            var sales = app.Server.Data.Figures.Where(f => f.EmployeeID == 101 && f.KPI == "Sales" && f.LocalDate < DateTime.Today).ToList();

            string screen = OpenPerformance();

            // The quotes make the match cover a whole label, formatted as currency with no
            // decimals.
            Assert.Contains($"'{HelperMethods.FormatNumber(NumberFormats.Currency, sales.Sum(f => f.Value), 0)}'", screen);
            Assert.Contains("#KPINameLabel 'Units per Transaction'", screen);
            Assert.Contains($"#KPINameLabel '{App.Singleton.LanguageStrings.Reporting_SuccessPercent}'", screen);

            string file = Path.Combine(app.Phone.DataFolder, "chart.png");
            app.Phone.Run("draw Canvas " + file);
            using (SKBitmap chart = SKBitmap.Decode(file))
            {
                // A bar 100 px high per day worked in the last seven days, coloured by the tolerance bands.
                Assert.Equal(sales.Count(f => f.LocalDate >= DateTime.Today.AddDays(-7)) * 100, chart.Height);
                // (110, 10) lies inside the first bar, so its colour must be one of the three band
                // colours.
                Assert.Contains(chart.GetPixel(110, 10), new[] { SKColor.Parse("#45B369"), SKColor.Parse("#FFA500"), SKColor.Parse("#FE3324") });
            }
        }

        [Fact]
        public async Task RankingsShowStoreLocationAndCompanyRanksWithIcons()
        {
            OpenPerformance();
            var ranks = await Post<EmployeeRanks>("GetEmployeeRanks");
            EmployeeRankItem week = ranks.TimePeriodRanks.First(r => r.TimePeriod == "WTD");

            app.Phone.Run("tap Rankings");
            string screen = app.Phone.Run("wait 100") + app.Phone.Run("screen");

            var lines = screen.Split('\n').Select(line => line.Trim()).ToList();
            // The store rank label and its icon are expected on the two lines right after the
            // Sales KPI label.
            int sales = lines.FindIndex(line => line == "Label #KPILabel 'Sales'");
            // A rank number above the previous one selects rankUp.svg. For example, rank 3 after
            // rank 2 gives rankUp.svg, 2 after 3 gives rankDown.svg, and equal ranks give
            // rankSame.svg.
            string icon = week.KPI1StoreRank > week.PreviousKPI1StoreRank ? "rankUp.svg" : week.KPI1StoreRank < week.PreviousKPI1StoreRank ? "rankDown.svg" : "rankSame.svg";
            Assert.Equal($"Label #StoreRankLabel '{week.KPI1StoreRank}'", lines[sales + 1]);
            Assert.Equal("SvgCachedImage #StoreRankIcon src=" + icon, lines[sales + 2]);
            Assert.Contains($"'{ranks.CompanyCount}'", screen);
        }

        [Fact]
        public async Task LeaderboardAndStreaksListTheTopFiveWithMeMarked()
        {
            OpenPerformance();
            var streaks = await Post<EmployeeStreaks>("GetEmployeeStreaks");
            string me = App.Singleton.LanguageStrings.ESS_LeaderboardCurrentEmployee;

            app.Phone.Run("tap Leaderboard");
            string leaderboard = app.Phone.Run("wait 100") + app.Phone.Run("screen");
            app.Phone.Run("back");
            app.Phone.Run("tap Streaks");
            string streaksScreen = app.Phone.Run("wait 100") + app.Phone.Run("screen");

            // The header of the Sales row names the current employee, followed by a rank label
            // that starts with '#'.
            Assert.Contains("'Leaderboard - Sales' | Label #YouLabel '" + me + "' | Label #RankLabel '#", leaderboard);
            Assert.Contains("Label '#5'", leaderboard);
            // The list stops at five entries: '#5' is shown and '#6' is not.
            Assert.DoesNotContain("Label '#6'", leaderboard);
            Assert.Contains($"'Sales: {streaks.KPI1StreakValue}'", streaksScreen);
            Assert.Contains("'Streaks - Units per Transaction' | Label #YouLabel '" + me + "'", streaksScreen);
        }

        [Fact]
        public async Task PerformanceCardShowsStreakAndStoreRank()
        {
            // These values are read from the landing screen shown right after login, with no
            // navigation.
            string screen = app.LogIn("amartin", "Welcome1") + app.Phone.Run("wait 100") + app.Phone.Run("screen");
            var streaks = await Post<EmployeeStreaks>("GetEmployeeStreaks");
            var week = (await Post<EmployeeRanks>("GetEmployeeRanks")).TimePeriodRanks.First(r => r.TimePeriod == "WTD");

            Assert.Contains($"#ConsecutiveDaysLabel '{streaks.KPI1StreakValue}'", screen);
            Assert.Contains($"#RankWithinMyStoreLabel '{week.KPI1StoreRank}'", screen);
        }

        [Fact]
        public async Task RanksFollowTheFiguresAndMeBelowTheTopFiveShowsOnlyInTheHeader()
        {
            // Opening Performance logs in first, which the Post calls below need for the session.
            OpenPerformance();
            // A day far below target puts the employee last in the company.
            var slump = new FigureRecord { EmployeeID = 101, LocalDate = DateTime.Today.AddDays(-1), KPI = "Sales", Value = 0, Target = 1000000 };
            // The others work that day too, on target, so all are ranked in the week whatever its weekday.
            var others = app.Server.Data.Figures.Select(f => f.EmployeeID).Distinct().Where(id => id != 101)
                .Select(id => new FigureRecord { EmployeeID = id, LocalDate = slump.LocalDate, KPI = "Sales", Value = 1000, Target = 1000 }).ToList();
            app.Server.Data.Figures.Add(slump);
            app.Server.Data.Figures.AddRange(others);
            try
            {
                var ranks = await Post<EmployeeRanks>("GetEmployeeRanks");
                var leaderboards = await Post<EmployeeLeaderboards>("GetEmployeeLeaderboards");
                app.Phone.Run("tap Leaderboard");
                string screen = app.Phone.Run("wait 100") + app.Phone.Run("screen");

                // Only employees with at least one figure are counted. Since employee 101 is
                // expected to be last, the expected company rank equals this count.
                int employees = app.Server.Data.Employees.Count(e => app.Server.Data.Figures.Any(f => f.EmployeeID == e.EmployeeID));
                Assert.Equal(employees, ranks.TimePeriodRanks.First(r => r.TimePeriod == "WTD").KPI1CompanyRank);
                // The service returns six entries, but the screen check below shows the employee
                // outside the five listed.
                Assert.Equal(6, leaderboards.KPI1Leaderboards.Count);
                Assert.Contains($"#RankLabel '#{employees}'", screen);
                // Named once, in the row's header: not among the five listed.
                Assert.Equal(2, screen.Split('\n').Single(line => line.Contains("'Leaderboard - Sales'")).Split("'" + App.Singleton.LanguageStrings.ESS_LeaderboardCurrentEmployee + "'").Length);
            }
            finally
            {
                // Removing the added records restores the figures the other tests rely on, even
                // when an assertion above fails.
                app.Server.Data.Figures.Remove(slump);
                app.Server.Data.Figures.RemoveAll(others.Contains);
            }
        }
    }
}
