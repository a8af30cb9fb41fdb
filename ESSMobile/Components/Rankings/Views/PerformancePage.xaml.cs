/*
 * Shows an employee's performance: a lifetime sales figure, a weekly chart and a list of ranked
 * KPI rows, all bound from XAML to this page's own properties. Each time the page appears, Refresh
 * asks RankingsManager for the employee's performance and passes GetEmployeePerformanceCompleted
 * as the callback. That callback stores the result, fills lifetime sales and the chart only when
 * data arrived, and always rebuilds the dashboard rows. The sales KPI is read once when the page
 * is built and is shared by the lifetime-sales formatting and every chart row. The click handlers
 * open the rankings, leaderboard and streaks pages modally.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ESSMobile.Components.Rankings.Classes;
using ESS.services.Classes;
using ESSMobile.Managers;
using ESSMobile.Classes;
using ESSMobile.Controls;
using DORLALIA.Services.Foundation.Base.KPIs;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerformancePage : BaseContentView
    {
        #region Fields

        /// <summary>
        /// Read once in InitializeVariables and may be null; when null, lifetime sales shows a zero
        /// currency value and the chart stays empty.
        /// </summary>
        KPI salesKPI;
        List<RankedKPIRow> employeeKPIs;
        string lifetimeSales;
        List<WeeklyPerformanceRow> chartData;
        /// <summary>
        /// Height for the KPI list, set as 70 units per row in SetupDashboard.
        /// </summary>
        double listHeight;

        #endregion

        #region Properties
        public List<RankedKPIRow> EmployeeKPIs
        {
            get
            {
                return employeeKPIs;
            }
            set
            {
                employeeKPIs = value;
                OnPropertyChanged(nameof(EmployeeKPIs));
            }
        }
        public string LifetimeSales
        {
            get
            {
                return lifetimeSales;
            }
            set
            {
                lifetimeSales = value;
                OnPropertyChanged(nameof(LifetimeSales));
            }
        }
        public List<WeeklyPerformanceRow> ChartData
        {
            get
            {
                return chartData;
            }
            set
            {
                chartData = value;
                OnPropertyChanged(nameof(ChartData));
            }
        }
        public double ListHeight
        {
            get
            {
                return listHeight;
            }
            set
            {
                listHeight = value;
                OnPropertyChanged(nameof(ListHeight));
            }
        }
        /// <summary>
        /// Plain property with no change notification; the callback sets it before any helper reads
        /// it, and it may be null.
        /// </summary>
        public EmployeePerformance EmployeePerformance { get; set; }
        #endregion

        public PerformancePage()
        {
            // Title and salesKPI are set before InitializeComponent builds the XAML.
            InitializeVariables();
            InitializeComponent();
            // Bindings resolve against this page's own properties, so each setter above raises
            // OnPropertyChanged to update the view.
            BindingContext = this;
        }

        #region Intialization
        void InitializeVariables()
        {
            this.Title = LanguageStrings.ESS_Performance;
            salesKPI = App.Singleton.GetEmployeeRankedSalesKPI();
        }
        #endregion

        #region Events
        void RankingsClicked(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new RankingsPage());
        }

        void LeaderboardClicked(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new LeaderboardPage());
        }

        void StreaksClicked(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new StreaksPage());
        }
        #endregion

        #region Implementations
        public override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so closing one of the modal pages reloads the data.
            Refresh();
        }

        async void Refresh()
        {
            try
            {
                // Only BadSessionException is handled here, by passing it to HandleBadSession.
                await RankingsManager.Instance.GetEmployeePerformance(GetEmployeePerformanceCompleted);
            }
            catch (BadSessionException bse)
            {
                HelperMethods.HandleBadSession(bse);
            }
        }

        private void GetEmployeePerformanceCompleted(EmployeePerformance performance)
        {
            EmployeePerformance = performance;
            // When performance is null, lifetime sales and the chart keep their earlier values;
            // the dashboard is still rebuilt, and every helper then returns 0.
            if (performance != null)
            {
                SetupLifetimeSales();
                // SetupWeeklyPerformanceChart is async void and not awaited, so ChartData can be
                // set after SetupDashboard has finished.
                SetupWeeklyPerformanceChart();

            }
            SetupDashboard();
        }

        void SetupLifetimeSales()
        {
            if (salesKPI != null && EmployeePerformance.LifeTimeSales != null)
            {
                // KPI1Value of the lifetime item is formatted with the sales KPI's number format
                // and dashboard precision.
                string modifiedValue = HelperMethods.FormatNumber((NumberFormats)salesKPI.NumberFormatID, EmployeePerformance.LifeTimeSales.KPI1Value, salesKPI.DashboardPrecision);
                LifetimeSales = modifiedValue;
            }
            else
            {
                LifetimeSales = HelperMethods.FormatNumber(NumberFormats.Currency, 0, 0);
            }
        }

        void SetupDashboard()
        {
            List<RankedKPIRow> rows = new List<RankedKPIRow>();
            // Adds one row per ranking KPI with its WTD, PTD and QTD values; a null
            // EmployeeRanking becomes -1, which matches no case in GetTimePeriodValueForKPI, so
            // that row shows 0 for each period.
            foreach (KPI kpi in App.Singleton.GetEmployeeRankingsKPIs())
            {
                double weekValue = GetTimePeriodValueForKPI("WTD", kpi.EmployeeRanking ?? -1);
                double periodValue = GetTimePeriodValueForKPI("PTD", kpi.EmployeeRanking ?? -1);
                double quarterValue = GetTimePeriodValueForKPI("QTD", kpi.EmployeeRanking ?? -1);
                rows.Add(new RankedKPIRow(kpi, weekValue, periodValue, quarterValue, false,false));
                // The reporting target KPI gets an extra row, flagged by the fourth argument, that
                // holds the percent change against the sales target for each period.
                if (kpi.Name == App.Singleton.SystemOptions.EmployeeReportingTargetKPI)
                {
                    double weekTargetValue = GetSalesChangeToTargetValue("WTD", weekValue);
                    double periodTargetValue = GetSalesChangeToTargetValue("PTD", periodValue);
                    double quarterTargetValue = GetSalesChangeToTargetValue("QTD", quarterValue);
                    rows.Add(new RankedKPIRow(kpi, weekTargetValue, periodTargetValue, quarterTargetValue, true, false));
                }
            }

            double weekSuccessValue = GetSegmentSuccessValue("WTD");
            double periodSuccessValue = GetSegmentSuccessValue("PTD");
            double quarterSuccessValue = GetSegmentSuccessValue("QTD");
            // A last row with no KPI and the final flag set carries the segment success
            // percentages.
            rows.Add(new RankedKPIRow(null, weekSuccessValue, periodSuccessValue, quarterSuccessValue, false, true));

            // For example, three ranking KPIs with one of them the target KPI give 3 + 1 + 1 = 5
            // rows and a height of 350.
            ListHeight = rows.Count * 70;
            // Indexes are assigned after the list is complete, so they follow the final row order,
            // including the extra target and success rows.
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].RowIndex = i;
            }
            EmployeeKPIs = rows;
        }

        async void SetupWeeklyPerformanceChart()
        {
            // The rows are built on a thread-pool task; the assignment after the await raises the
            // change notification for the chart binding.
            ChartData = await Task.Run(() =>
            {
                List<WeeklyPerformanceRow> rows = new List<WeeklyPerformanceRow>();
                // Returns an empty list when there is no sales KPI or no dashboard items.
                if (salesKPI != null && EmployeePerformance.EmployeeDashboard != null && EmployeePerformance.EmployeeDashboard.Count > 0)
                {
                    foreach (EmployeeDashboardItem item in EmployeePerformance.EmployeeDashboard)
                    {
                        rows.Add(new WeeklyPerformanceRow(salesKPI, item));
                    }
                }
                return rows;
            });
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Uses the first item whose TimePeriod matches and picks KPI1 to KPI5 by kpiIndex. If KPI4
        /// or KPI5 is null, the break only leaves the switch, so the loop goes on to later items
        /// with the same period. It returns 0 when nothing matches.
        /// </summary>
        double GetTimePeriodValueForKPI(string timePeriod, int kpiIndex)
        {
            if (EmployeePerformance != null)
            {
                for (int index = 0; index < EmployeePerformance.TimePeriodPerformance.Count; index++)
                {
                    EmployeePerformanceItem item = EmployeePerformance.TimePeriodPerformance[index];
                    if (item.TimePeriod == timePeriod)
                    {
                        switch (kpiIndex)
                        {
                            case 1:
                                return item.KPI1Value;
                            case 2:
                                return item.KPI2Value;
                            case 3:
                                return item.KPI3Value;
                            case 4:
                                if (item.KPI4Value.HasValue)
                                {
                                    return item.KPI4Value.Value;
                                }
                                break;
                            case 5:
                                if (item.KPI5Value.HasValue)
                                {
                                    return item.KPI5Value.Value;
                                }
                                break;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Clearing SelectedItem keeps rows from staying highlighted; the event that clearing
        /// raises has a null item, and the guard ignores it.
        /// </summary>
        void KPIRowSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                var listView = (ListView)sender;
                listView.SelectedItem = null;
            }
        }

        /// <summary>
        /// Gives the percent above or below target: sales 1200 against a target of 1000 gives (1.2
        /// - 1) * 100 = 20, and sales of 800 gives -20. A zero target returns 0 rather than
        /// dividing by zero.
        /// </summary>
        double GetSalesChangeToTargetValue(string timePeriod, double salesValue)
        {
            if (EmployeePerformance != null)
            {
                foreach (EmployeePerformanceItem item in EmployeePerformance.TimePeriodPerformance)
                {
                    if (item.TimePeriod == timePeriod)
                    {
                        if (item.SalesTarget == 0)
                        {
                            return 0;
                        }
                        return ((salesValue / item.SalesTarget) - 1) * 100;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Gives the share of successful segments as a percentage, computed in decimal and rounded
        /// to two places: 1 of 3 gives 33.333… and rounds to 33.33. A zero segment count returns 0.
        /// </summary>
        double GetSegmentSuccessValue(string timePeriod)
        {
            if (EmployeePerformance != null)
            {
                foreach (EmployeePerformanceItem item in EmployeePerformance.TimePeriodPerformance)
                {
                    if (item.TimePeriod == timePeriod)
                    {
                        if (item.SegmentCount == 0)
                        {
                            return 0;
                        }
                        decimal numerator = Convert.ToDecimal(item.SegmentSuccessCount);
                        decimal denominator = Convert.ToDecimal(item.SegmentCount);
                        return (double)Math.Round((numerator / denominator * 100), 2);
                    }
                }
            }
            return 0;
        }
        #endregion
    }
}
