/*
 * Shows an employee's KPI rankings for three periods, WTD, PTD and QTD, with a store, location and
 * company rank per KPI. The constructor loads the localized titles and the KPI list, builds the
 * XAML, then starts Refresh, which asks RankingsManager for the ranks and passes
 * GetEmployeeRanksCompleted as the callback. That callback stores the result in EmployeeRanks and
 * rebuilds the header counts and the three row lists. Row lists and header texts raise
 * property-changed notifications, so the bound view updates whenever the data arrives. The rank
 * item for each period is looked up by its period string, and each KPI's ranking number picks
 * which numbered fields are read.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Fenbero.services.Classes;

using DORLALIA.Services.Foundation.Base.KPIs;
using ESSMobile.Managers;
using ESSMobile.Components.Rankings.Classes;
using ESSMobile.Classes;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RankingsPage : ContentPage
    {
        #region Declarations
        /// <summary>
        /// KPIs that get one row on every period tab, loaded once in SetupVariables; their order is
        /// the row order and their count drives ListHeight.
        /// </summary>
        private List<KPI> rankingKPIs;
        private ESS.services.Classes.EmployeeRanks employeeRanks;

        /// <summary>
        /// Backing fields for the header texts; the public setters below raise change notifications
        /// for them.
        /// </summary>
        private string storeCount;
        private string locationCount;
        private string companyCount;
        private string bottomlocationType;
        private string topLocationType;


        #endregion

        #region Constructors
        public RankingsPage()
		{
            // Runs first so rankingKPIs and the titles exist before Refresh's callback iterates
            // the KPI list and before the bound ListHeight and titles are read.
            SetupVariables();
            
			InitializeComponent ();

            // Keeps the page content inside the iOS safe area.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this.On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);

            // Refresh is async void, so the constructor does not wait for the ranks; the rows are
            // filled later by the callback.
            Refresh();

            // The page binds to its own properties; values already set raise no further
            // notification, but the bindings read them when the context is assigned.
            BindingContext = this;
		}
        #endregion

        #region Properties

        /// <summary>
        /// One row list per period, replaced as a whole by the setup methods rather than edited in
        /// place.
        /// </summary>
        private List<EmployeeRankingRow> wtdRows;
        private List<EmployeeRankingRow> ptdRows;
        private List<EmployeeRankingRow> qtdRows;

        public Fenbero.services.Classes.LanguageStrings LanguageStrings { get { return App.Singleton.LanguageStrings; } }
        /// <summary>
        /// Plain auto-property with no change notification; only the derived header and row
        /// properties notify the view.
        /// </summary>
        public ESS.services.Classes.EmployeeRanks EmployeeRanks { get; set; }
        /// <summary>
        /// Set once in SetupVariables, before BindingContext is assigned, so they need no
        /// notification.
        /// </summary>
        public string WTDTitle { get; set; }
        public string PTDTitle { get; set; }
        public string QTDTitle { get; set; }

        public double ListHeight
        {
            // Thirty units per KPI row, so five KPIs give a height of 150; not notified, so it
            // relies on rankingKPIs being loaded before binding.
            get { return rankingKPIs.Count * 30; }
        }

        public string StoreCount { get { return storeCount; } set { storeCount = value; OnPropertyChanged("StoreCount"); } }

        public string LocationCount { get { return locationCount; } set { locationCount = value; OnPropertyChanged("LocationCount"); } }

        public string CompanyCount { get { return companyCount; } set { companyCount = value; OnPropertyChanged("CompanyCount"); } }
        public string BottomLocationType { get { return bottomlocationType; } set { bottomlocationType = value; OnPropertyChanged("BottomLocationType"); } }

        public string TopLocationType { get { return topLocationType; } set { topLocationType = value; OnPropertyChanged("TopLocationType"); } }

        /// <summary>
        /// Assigning a new list notifies the view, so the bound list redraws all its rows.
        /// </summary>
        public List<EmployeeRankingRow> WTDRows { get { return wtdRows; } set { wtdRows = value; OnPropertyChanged("WTDRows"); } }
        public List<EmployeeRankingRow> PTDRows { get { return ptdRows; } set { ptdRows = value; OnPropertyChanged("PTDRows"); } }
        public List<EmployeeRankingRow> QTDRows { get { return qtdRows; } set { qtdRows = value; OnPropertyChanged("QTDRows"); } }

        #endregion

        #region Private Methods
        /// <summary>
        /// A BadSessionException from the manager goes to HelperMethods.HandleBadSession; no other
        /// exception type is caught here.
        /// </summary>
        private async void Refresh()
        {
            try
            {
                await RankingsManager.Instance.GetEmployeeRanks(GetEmployeeRanksCompleted);
            }
            catch (ESSMobile.Classes.BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        private void SetupVariables()
        {
            Title = LanguageStrings.ESS_Rankings;

            // The KPI list comes from the app singleton and fixes which rows appear on every tab.
            rankingKPIs = App.Singleton.GetEmployeeRankingsKPIs();

            WTDTitle = LanguageStrings.ESS_Rankings + " - " + LanguageStrings.Reporting_WTD;
            PTDTitle = LanguageStrings.ESS_Rankings + " - " + LanguageStrings.Reporting_PTD;
            QTDTitle = LanguageStrings.ESS_Rankings + " - " + LanguageStrings.Reporting_QTD;
        }

        
        /// <summary>
        /// Callback handed to GetEmployeeRanks; data may be null, and SetupView then shows blank
        /// headers and empty ranks.
        /// </summary>
        private void GetEmployeeRanksCompleted(ESS.services.Classes.EmployeeRanks data)
        {
            EmployeeRanks = data;

            SetupView();
        }
        
        /// <summary>
        /// Headers and the three periods are built independently from the same EmployeeRanks, so
        /// each call can run without the others.
        /// </summary>
        private void SetupView()
        {
            SetupHeaders();
            
            SetupWTDRankingsData();
            SetupPTDRankingsData();
            SetupQTDRankingsData();
        }

        private void SetupHeaders()
        {
            // When no ranks arrived, every header is set to an empty string so that values from an
            // earlier load are not left showing.
            if (EmployeeRanks != null)
            {
                // Counts go through HelperMethods.FormatNumber with the Number format rather than
                // a plain ToString.
                StoreCount = HelperMethods.FormatNumber(NumberFormats.Number, EmployeeRanks.StoreCount, 0);
                LocationCount = HelperMethods.FormatNumber(NumberFormats.Number, EmployeeRanks.LocationCount, 0);
                CompanyCount = HelperMethods.FormatNumber(NumberFormats.Number, EmployeeRanks.CompanyCount, 0);
                BottomLocationType = EmployeeRanks.BottomLocationType;
                TopLocationType = EmployeeRanks.TopLocationType;
            }
            else
            {
                StoreCount = "";
                LocationCount = "";
                CompanyCount = "";
                BottomLocationType = "";
                TopLocationType = "";
            }
        }

        private void SetupWTDRankingsData()
        {
            var rows = new List<EmployeeRankingRow>();
            // ranks is null when no entry has the period WTD; GetRankForKPI then returns default
            // ranks, so each KPI still gets a row.
            var ranks = GetRanksForTimePeriod("WTD");

            foreach (var kpi in rankingKPIs)
            {
                // EmployeeRanking.Value picks which numbered field group of the rank item is read
                // for this KPI.
                var store = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Store);
                var location = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Location);
                var company = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Company);

                rows.Add(new EmployeeRankingRow(kpi, store, location, company));
            }

            // RowIndex is the row's position in the list, so the third KPI gets 2.
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].RowIndex = i;
            }

            WTDRows = rows;
        }

        private void SetupPTDRankingsData()
        {
            var rows = new List<EmployeeRankingRow>();
            // Same steps as the WTD list, but for the entry whose period string is PTD.
            var ranks = GetRanksForTimePeriod("PTD");

            foreach (var kpi in rankingKPIs)
            {
                var store = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Store);
                var location = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Location);
                var company = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Company);

                rows.Add(new EmployeeRankingRow(kpi, store, location, company));
            }

            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].RowIndex = i;
            }

            PTDRows = rows;
        }

        private void SetupQTDRankingsData()
        {
            var rows = new List<EmployeeRankingRow>();
            // Same steps as the WTD list, but for the entry whose period string is QTD.
            var ranks = GetRanksForTimePeriod("QTD");

            foreach (var kpi in rankingKPIs)
            {
                var store = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Store);
                var location = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Location);
                var company = GetRankForKPI(ranks, kpi.EmployeeRanking.Value, RankTypes.Company);

                rows.Add(new EmployeeRankingRow(kpi, store, location, company));
            }

            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].RowIndex = i;
            }

            QTDRows = rows;
        }

        /// <summary>
        /// Maps the KPI number and rank type to the matching pair of current and previous rank
        /// fields; for example index 3 with Location reads KPI3LocationRank and
        /// PreviousKPI3LocationRank. A null item, or an index outside 1 to 5, returns a new
        /// EmployeeRank with its fields left unset.
        /// </summary>
        private EmployeeRank GetRankForKPI(ESS.services.Classes.EmployeeRankItem rankings, int index, RankTypes rankType)
        {
            // Created before the null check so every path returns an object rather than null.
            var rank = new EmployeeRank();

            if (rankings == null)
            {
                return rank;
            }

            switch (index)
            {
                // Each case reads only its own numbered fields; a rank type outside the three
                // listed leaves the rank unset.
                case 1:
                    {
                        switch (rankType)
                        {
                            case RankTypes.Store:
                                rank.Rank = rankings.KPI1StoreRank;
                                rank.PreviousRank = rankings.PreviousKPI1StoreRank;
                                break;
                            case RankTypes.Location:
                                rank.Rank = rankings.KPI1LocationRank;
                                rank.PreviousRank = rankings.PreviousKPI1LocationRank;
                                break;
                            case RankTypes.Company:
                                rank.Rank = rankings.KPI1CompanyRank;
                                rank.PreviousRank = rankings.PreviousKPI1CompanyRank;
                                break;
                        }
                    }
                    break;
                case 2:
                    {
                        switch (rankType)
                        {
                            case RankTypes.Store:
                                rank.Rank = rankings.KPI2StoreRank;
                                rank.PreviousRank = rankings.PreviousKPI2StoreRank;
                                break;
                            case RankTypes.Location:
                                rank.Rank = rankings.KPI2LocationRank;
                                rank.PreviousRank = rankings.PreviousKPI2LocationRank;
                                break;
                            case RankTypes.Company:
                                rank.Rank = rankings.KPI2CompanyRank;
                                rank.PreviousRank = rankings.PreviousKPI2CompanyRank;
                                break;
                        }
                    }
                    break;
                case 3:
                    {
                        switch (rankType)
                        {
                            case RankTypes.Store:
                                rank.Rank = rankings.KPI3StoreRank;
                                rank.PreviousRank = rankings.PreviousKPI3StoreRank;
                                break;
                            case RankTypes.Location:
                                rank.Rank = rankings.KPI3LocationRank;
                                rank.PreviousRank = rankings.PreviousKPI3LocationRank;
                                break;
                            case RankTypes.Company:
                                rank.Rank = rankings.KPI3CompanyRank;
                                rank.PreviousRank = rankings.PreviousKPI3CompanyRank;
                                break;
                        }
                    }
                    break;
                case 4:
                    {
                        switch (rankType)
                        {
                            case RankTypes.Store:
                                rank.Rank = rankings.KPI4StoreRank;
                                rank.PreviousRank = rankings.PreviousKPI4StoreRank;
                                break;
                            case RankTypes.Location:
                                rank.Rank = rankings.KPI4LocationRank;
                                rank.PreviousRank = rankings.PreviousKPI4LocationRank;
                                break;
                            case RankTypes.Company:
                                rank.Rank = rankings.KPI4CompanyRank;
                                rank.PreviousRank = rankings.PreviousKPI4CompanyRank;
                                break;
                        }
                    }
                    break;
                case 5:
                    {
                        switch (rankType)
                        {
                            case RankTypes.Store:
                                rank.Rank = rankings.KPI5StoreRank;
                                rank.PreviousRank = rankings.PreviousKPI5StoreRank;
                                break;
                            case RankTypes.Location:
                                rank.Rank = rankings.KPI5LocationRank;
                                rank.PreviousRank = rankings.PreviousKPI5LocationRank;
                                break;
                            case RankTypes.Company:
                                rank.Rank = rankings.KPI5CompanyRank;
                                rank.PreviousRank = rankings.PreviousKPI5CompanyRank;
                                break;
                        }
                    }
                    break;
            }

            return rank;
        }

        /// <summary>
        /// Linear search that returns the first item whose TimePeriod equals the given string
        /// exactly, using case-sensitive ordinal comparison; returns null when there are no ranks,
        /// the list is empty or nothing matches.
        /// </summary>
        private ESS.services.Classes.EmployeeRankItem GetRanksForTimePeriod(string timePeriod)
        {
            // Each condition guards the next one, so a null EmployeeRanks or a null list never
            // reaches the loop.
            if ((EmployeeRanks != null)&&(EmployeeRanks.TimePeriodRanks != null)&&(EmployeeRanks.TimePeriodRanks.Count>0))
            {
                foreach (var item in EmployeeRanks.TimePeriodRanks)
                {
                    if (item.TimePeriod == timePeriod)
                    {
                        // When several items share the same period, only the first is used.
                        return item;
                    }
                }
            }
            // The setup methods pass this null on to GetRankForKPI, which then gives default
            // ranks.
            return null;
        }

        #endregion

        #region Events
        /// <summary>
        /// Clears the selection after a tap so rows are never left highlighted; clearing it fires
        /// the event again with a null item, which the check skips.
        /// </summary>
        private void RankingRowSelected(System.Object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                ((ListView)sender).SelectedItem = null;
            }
        }

        private void BackButtonClicked(object sender, EventArgs e)
        {
            // The page closes with PopModalAsync, so it expects to have been shown modally; the
            // returned task is not awaited.
            Navigation.PopModalAsync();
        }
        #endregion
    }
}
