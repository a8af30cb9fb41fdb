// Stand-in for the company's ESS server: the employees' daily sales figures per KPI, which the
// rankings operations (performance, ranks, leaderboards, streaks) are computed from.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EssServer
{
    public partial class EssData
    {
        public RankingData Rankings { get; set; } = new RankingData();

        /// <summary>
        /// One record per employee, KPI and day worked, laid out from the patterns at load.
        /// </summary>
        public List<FigureRecord> Figures { get; set; } = new List<FigureRecord>();

        /// <summary>
        /// Lays the figure patterns out over the weeks before today (up to yesterday), so the
        /// data never goes out of date. A pattern's value is scaled by its swing of the week
        /// (counted back from today), so weeks differ; targets stay as they are.
        /// </summary>
        public void LayOutFigures(DateTime today)
        {
            for (DateTime date = today.Date.AddDays(-7 * Rankings.WeeksBack); date < today.Date; date = date.AddDays(1))
            {
                foreach (var pattern in Rankings.Patterns)
                {
                    if (!pattern.Days.TryGetValue(date.DayOfWeek, out var kpis))
                        continue;
                    int weeksAgo = (today.Date - date).Days / 7;
                    double swing = pattern.Swing.Count == 0 ? 1 : pattern.Swing[weeksAgo % pattern.Swing.Count];

                    foreach (var kpi in kpis)
                    {
                        Figures.Add(new FigureRecord
                        {
                            EmployeeID = pattern.EmployeeID,
                            LocalDate = date,
                            KPI = kpi.Key,
                            Value = Math.Round(kpi.Value[0] * swing, 2),
                            Target = kpi.Value[1],
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The location (district) the store belongs to, or null.
        /// </summary>
        public string LocationOf(int storeID)
        {
            return Rankings.Locations.FirstOrDefault(l => l.StoreIDs.Contains(storeID))?.Name;
        }
    }

    public class RankingData
    {
        public int WeeksBack { get; set; } = 30;
        /// <summary>
        /// Names of the levels between store and company, shown with the ranks.
        /// </summary>
        public string BottomLocationType { get; set; } = "District";
        public string TopLocationType { get; set; } = "Company";
        public List<RankingLocation> Locations { get; set; } = new List<RankingLocation>();
        public List<FigurePattern> Patterns { get; set; } = new List<FigurePattern>();
    }

    public class RankingLocation
    {
        public string Name { get; set; }
        public List<int> StoreIDs { get; set; } = new List<int>();
    }

    /// <summary>
    /// An employee's usual figures: by day of the week, per KPI name, [value, target]. Swing
    /// holds the factors the values are scaled by, one week after another.
    /// </summary>
    public class FigurePattern
    {
        public int EmployeeID { get; set; }
        public List<double> Swing { get; set; } = new List<double>();
        public Dictionary<DayOfWeek, Dictionary<string, double[]>> Days { get; set; } = new Dictionary<DayOfWeek, Dictionary<string, double[]>>();
    }

    public class FigureRecord
    {
        public int EmployeeID { get; set; }
        public DateTime LocalDate { get; set; }
        public string KPI { get; set; }
        public double Value { get; set; }
        public double Target { get; set; }
    }
}
