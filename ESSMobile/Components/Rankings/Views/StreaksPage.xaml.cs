/*
 * Shows up to three streak leaderboards, one for each of the first ranked KPIs, on a page that
 * binds to itself. The constructor starts an async fetch through RankingsManager and does not wait
 * for it. When the callback delivers an EmployeeStreaks, SetupData turns each KPI's streak list
 * into a LeaderboardRow and sets the three header strings. The bindable properties raise change
 * notifications, so the view refreshes when the data arrives after BindingContext has already been
 * set.
 */
using System;
using System.Collections.Generic;
using ESS.services.Classes;
using ESSMobile.Classes;
using ESSMobile.Components.Rankings.Classes;
using ESSMobile.Managers;
using DORLALIA.Services.Foundation.Base.KPIs;
using Fenbero.services.Classes;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using ListView = Xamarin.Forms.ListView;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class StreaksPage : ContentPage
    {
        /// <summary>
        /// Filled only by the fetch callback, so it is null until GetStreaksCompleted runs, and the
        /// index helpers read from it.
        /// </summary>
        public EmployeeStreaks EmployeeStreaks { get; set; }

        private string kpi1Header;
        public string KPI1Header
        {
            get { return kpi1Header; }
            set
            {
                kpi1Header = value;
                OnPropertyChanged(nameof(KPI1Header));
            }
        }
        
        private string kpi2Header;
        public string KPI2Header
        {
            get { return kpi2Header; }
            set
            {
                kpi2Header = value;
                OnPropertyChanged(nameof(KPI2Header));
            }
        }
        
        private string kpi3Header;
        public string KPI3Header
        {
            get { return kpi3Header; }
            set
            {
                kpi3Header = value;
                OnPropertyChanged(nameof(KPI3Header));
            }
        }
        
        private List<LeaderboardRow> rows;
        public List<LeaderboardRow> Rows
        {
            get { return rows; }
            set
            {
                rows = value;
                OnPropertyChanged(nameof(Rows));
            }
        }
        
        /// <summary>
        /// The title is set before the XAML loads. BindingContext is assigned while the fetch may
        /// still be pending, and later property setters notify the bound view.
        /// </summary>
        public StreaksPage()
        {
            InitializeVariables();
            InitializeComponent();

            On<iOS>().SetUseSafeArea(true);
            
            GetStreaks();

            BindingContext = this;            
        }

        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;

        private void InitializeVariables()
        {
            Title = LanguageStrings.ESS_Streaks;
        }

        /// <summary>
        /// Because this is async void, the constructor continues without waiting. Only
        /// BadSessionException is caught here, and it is passed to the shared session handler.
        /// </summary>
        private async void GetStreaks()
        {
            try
            {
                await RankingsManager.Instance.GetEmployeeStreaks(GetStreaksCompleted);
            }
            catch (BadSessionException bad)
            {
                HelperMethods.HandleBadSession(bad);
            }
        }

        /// <summary>
        /// The data must be stored before SetupData runs, because the index helpers read
        /// EmployeeStreaks.
        /// </summary>
        private void GetStreaksCompleted(EmployeeStreaks streaks)
        {
            EmployeeStreaks = streaks;
            SetupData();
        }

        private void SetupData()
        {
            List<LeaderboardRow> theRows = new List<LeaderboardRow>();
            
            // Only KPIs at positions 0 to 2 map to streak data and headers.
            var kpis = App.Singleton.GetEmployeeRankingsKPIs();
            
            int count = kpis.Count;
            for (int i = 0; i < count; i++)
            {
                // A KPI with EmployeeRanking below 1 leaves i unchanged after the increment and
                // lowers count by one each pass. With four KPIs and kpis[1] at 0, count drops to 1
                // and the loop ends having built only row 0.
                if (kpis[i].EmployeeRanking < 1)
                {
                    i--;
                    count--;
                    continue;
                }
                // The helpers and headers cover indexes 0 to 2 only, so later KPIs are ignored.
                if (i > 2)
                {
                    break;
                }
                
                KPI current = kpis[i];
                
                var row = new LeaderboardRow()
                {
                    Title = LanguageStrings.ESS_Streaks + " - " + current.Description,
                    LeaderboardData = new List<KPILeaderboardData>()
                };

                var value = GetKPIStreakValue(i);

                // Index i picks the header, which reads as the KPI description, a colon and the
                // employee's own streak value.
                switch (i)
                {
                    case 0:
                        KPI1Header = current.Description + ": " + value.ToString();
                        break;
                    case 1:
                        KPI2Header = current.Description + ": " + value.ToString();
                        break;
                    case 2:
                        KPI3Header = current.Description + ": " + value.ToString();
                        break;
                }
                
                var streakLeaderboards = GetLeaderboardItem(i);

                foreach (EmployeeLeaderboardItem item in  streakLeaderboards)
                {
                    // Both employee number and store ID must match, because an employee number
                    // alone is not treated as unique across stores.
                    bool isCurrent = item.EmployeeNumber == App.Singleton.Employee.EmployeeNumber && 
                                     item.StoreID == App.Singleton.Employee.StoreID;

                    KPILeaderboardData newValue = new KPILeaderboardData()
                    {
                        Rank = item.CompanyRank,
                        FileID = item.FileID,
                        IsCurrentEmployee = isCurrent,
                        StoreEmployee = isCurrent ? LanguageStrings.ESS_LeaderboardCurrentEmployee : item.StoreEmployee,
                        FormattedValue = HelperMethods.FormatNumber(NumberFormats.Number, item.KPIValue)
                    };
                    
                    // The current employee's rank and trend icon always go on the row summary, but
                    // the employee appears in the list itself only when ranked 5 or better.
                    // Everyone else is always listed.
                    if (isCurrent)
                    {
                        row.CurrentEmployeeRank = newValue.FormattedRank;
                        row.CurrentEmployeeIcon = HelperMethods.GetIcon(item.CompanyRank, item.PreviousCompanyRank);
                       
                        if (item.CompanyRank <= 5)
                        {
                            row.LeaderboardData.Add(newValue);
                        }
                    }
                    else
                    {
                        row.LeaderboardData.Add(newValue);
                    }
                }
                
                theRows.Add(row);

                // A second cap, so no more than three rows are ever built.
                if (theRows.Count >= 3)
                {
                    break;
                }
            }
            
            // Setting the whole list at once raises a single change notification for the bound
            // view.
            Rows = theRows;
        }

        /// <summary>
        /// The index matches the KPI position used in SetupData. Any index other than 0 to 2 yields
        /// null.
        /// </summary>
        private List<EmployeeLeaderboardItem> GetLeaderboardItem(int index)
        {
            switch (index)
            {
                case 0:
                    return EmployeeStreaks.KPI1StreakLeaderboards;
                case 1:
                    return EmployeeStreaks.KPI2StreakLeaderboards;
                case 2:
                    return EmployeeStreaks.KPI3StreakLeaderboards;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The index matches the KPI position used in SetupData. Any index other than 0 to 2 yields
        /// 0.
        /// </summary>
        private int GetKPIStreakValue(int index)
        {
            switch (index)
            {
                case 0:
                    return EmployeeStreaks.KPI1StreakValue;
                case 1:
                    return EmployeeStreaks.KPI2StreakValue;
                case 2:
                    return EmployeeStreaks.KPI3StreakValue;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Clearing the selection lets the same row be tapped again. Setting it to null fires this
        /// handler again, and the null check ignores that second call.
        /// </summary>
        private void ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                ((ListView) sender).SelectedItem = null;
            }
        }
        
        private void BackButtonClicked(object sender, EventArgs e)
        {
            // Removes the top modal page, and the returned task is not awaited.
            Navigation.PopModalAsync();
        }
    }
}
