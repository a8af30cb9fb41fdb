/*
 * Builds one list cell for a rankings leaderboard and defines the plain data rows that rankings
 * screens bind to. When the cell receives a LeaderboardRow as its binding context, it fills the
 * header labels and rebuilds a striped table with one horizontal row per KPILeaderboardData entry.
 * RankedKPIRow turns a KPI and its WTD, PTD and QTD values into display text. EmployeeRankingRow
 * turns three EmployeeRank objects into ranks and movement icons. All text formatting and icon
 * selection are delegated to HelperMethods.
 */
using System;
using System.Collections.Generic;
using ESSMobile.Components.Rankings.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StreaksRowCell : ViewCell
    {
        public StreaksRowCell()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs each time the cell is bound to an item, including when a list reuses the cell for
        /// another item. All row content is therefore rebuilt here instead of once in the
        /// constructor.
        /// </summary>
        protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// The "as" cast yields null for any other context type, and the cell is then left
			// showing whatever it last displayed.
			LeaderboardRow itemSelected = BindingContext as LeaderboardRow;
			if (itemSelected != null)
			{
				TitleLabel.Text = itemSelected.Title;
				YouLabel.Text = App.Singleton.LanguageStrings.ESS_LeaderboardCurrentEmployee;
				RankLabel.Text = itemSelected.CurrentEmployeeRank;
				RankImage.Source = itemSelected.CurrentEmployeeIcon;

                // A reused cell still holds the rows of its previous item, so they are removed
                // first. Without this, each rebind would append another set of rows under the old
                // ones.
                if (Top5StackLayout.Children.Count > 0)
                {
                    Top5StackLayout.Children.Clear();
                }

                if (itemSelected.LeaderboardData != null)
                {
                    // The rank text comes from the list position, not from item.Rank, so entries
                    // are expected in rank order. For example, index 0 shows "#1" and index 4
                    // shows "#5".
                    for (int i = 0; i < itemSelected.LeaderboardData.Count; i++)
                    {
                        var item = itemSelected.LeaderboardData[i];
                        StackLayout row = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal
                        };
                        // Light and dark background pairs are chosen by parity so rows alternate.
                        // Index 0 uses LightEven or DarkEven, index 1 uses LightOdd or DarkOdd.
                        // Each child view below repeats the same choice so its background matches
                        // its row.
                        row.SetAppThemeColor(VisualElement.BackgroundColorProperty, i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd, i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);

                        var rankContentView = new ContentView
                        {
                            Content = new Label
                            {
                                Text = $"#{i + 1}",
                                TextColor = HelperMethods.LABELCOLOR,
                                HorizontalOptions = LayoutOptions.CenterAndExpand
                            },
                            HeightRequest = 30,
                            Margin = 0
                        };
                        rankContentView.SetAppThemeColor(VisualElement.BackgroundColorProperty, i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd, i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);

                        var image = new Frame();
                        // A profile image is built from FileID at size 30 only when
                        // App.Singleton.Version is at least 4.0. The same check later decides
                        // whether the image is added to the row.
                        if(App.Singleton.Version >= 4.0f)
                        {
                            image = HelperMethods.BuildProfileImage(item.FileID, 30);
                        }
                        // The name's left margin drops from 20 to 5 when the image is present. The
                        // margin is set on both the label and its ContentView, so the offsets add
                        // up to 40 or to 10.
                        Thickness marginLeft = new Thickness(20, 0, 0, 0);

                        if (App.Singleton.Version >= 4.0f)
                            marginLeft = new Thickness(5, 0, 0, 0);

                        var employeeContentView = new ContentView
                        {
                            Content = new Label
                            {
                                Text = item.StoreEmployee,
                                Margin = marginLeft,
                                LineBreakMode = LineBreakMode.TailTruncation
                            },
                            HeightRequest = 30,
                            Margin = marginLeft
                        };
                        employeeContentView.SetAppThemeColor(VisualElement.BackgroundColorProperty, i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd, i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);

                        // EndAndExpand on both the wrapper and the label pushes the value to the
                        // right edge, and the 20 right margin keeps it off the border.
                        var valueContentView = new ContentView
                        {
                            Content = new Label
                            {
                                Text = item.FormattedValue,
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                Margin = new Thickness(0, 0, 20, 0)                                
                            },
                            HeightRequest = 30,
                            Margin = 0,
                            HorizontalOptions = LayoutOptions.EndAndExpand
                        };
                        valueContentView.SetAppThemeColor(VisualElement.BackgroundColorProperty, i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd, i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);

                        BoxView divider = new BoxView
                        {
                            WidthRequest = 2,
                            BackgroundColor = HelperMethods.LABELCOLOR
                        };

                        // Child order sets the horizontal layout: a 2-wide divider, then rank,
                        // optional image, name and value.
                        row.Children.Add(divider);
                        row.Children.Add(rankContentView);
                        if (App.Singleton.Version >= 4.0f)
                        {
                            row.Children.Add(image);
                        }
                        row.Children.Add(employeeContentView);
                        row.Children.Add(valueContentView);
                        Top5StackLayout.Children.Add(row);
                    }
                }
            }
		}
    }
}

namespace ESSMobile.Components.Rankings.Classes
{
    /// <summary>
    /// Holds one KPI's week, period and quarter-to-date values together with their display strings.
    /// </summary>
    public class RankedKPIRow
    {
        public string KPIName { get; set; }
        public double WTDValue { get; set; }
        public double PTDValue { get; set; }
        public double QTDValue { get; set; }

        public string FormattedWTDValue { get; set; }
        public string FormattedPTDValue { get; set; }
        public string FormattedQTDValue { get; set; }

        public int RowIndex { get; set; }

        public RankedKPIRow()
        {
        }

        /// <summary>
        /// The KPI name is chosen by flag, and isToTarget wins when both flags are true. kpi is
        /// read only when neither flag is set, so a null kpi works only if a flag is true.
        /// </summary>
        public RankedKPIRow(DORLALIA.Services.Foundation.Base.KPIs.KPI kpi, double wtdValue, double ptdValue, double qtdValue, bool isToTarget, bool isSuccessPercent)
        {
            if (isToTarget)
            {
                KPIName = App.Singleton.LanguageStrings.Reporting_PercentChangeToTarget;
            }
            else if (isSuccessPercent)
            {
                KPIName = App.Singleton.LanguageStrings.Reporting_SuccessPercent;
            }
            else
            {
                KPIName = kpi.Description;
            }
            WTDValue = wtdValue;
            PTDValue = ptdValue;
            QTDValue = qtdValue;
            // Flagged rows are always formatted as Percent with 2 as the last argument. Other KPIs
            // use their own NumberFormatID with 2, except the one named "NetSales", which passes 0
            // instead.
            if (isToTarget || isSuccessPercent)
            {
                FormattedWTDValue = HelperMethods.FormatNumber(NumberFormats.Percent, wtdValue, 2);
                FormattedPTDValue = HelperMethods.FormatNumber(NumberFormats.Percent, ptdValue, 2);
                FormattedQTDValue = HelperMethods.FormatNumber(NumberFormats.Percent, qtdValue, 2);
            }
            else if (kpi.Name != "NetSales")
            {
                FormattedWTDValue = HelperMethods.FormatNumber((NumberFormats)kpi.NumberFormatID, wtdValue, 2);
                FormattedPTDValue = HelperMethods.FormatNumber((NumberFormats)kpi.NumberFormatID, ptdValue, 2);
                FormattedQTDValue = HelperMethods.FormatNumber((NumberFormats)kpi.NumberFormatID, qtdValue, 2);
            }
            else
            {
                FormattedWTDValue = HelperMethods.FormatNumber((NumberFormats)kpi.NumberFormatID, wtdValue, 0);
                FormattedPTDValue = HelperMethods.FormatNumber((NumberFormats)kpi.NumberFormatID, ptdValue, 0);
                FormattedQTDValue = HelperMethods.FormatNumber((NumberFormats)kpi.NumberFormatID, qtdValue, 0);
            }
        }
    }
    /// <summary>
    /// Holds one KPI's store, location and company ranks. Each rank has an icon computed from the
    /// current and previous rank.
    /// </summary>
    public class EmployeeRankingRow
    {
        public string KPIName { get; set; }
        public double StoreRank { get; set; }
        public double LocationRank { get; set; }
        public double CompanyRank { get; set; }
        public string StoreRankIcon { get; set; }
        public string LocationRankIcon { get; set; }
        public string CompanyRankIcon { get; set; }

        public int RowIndex { get; set; }

        /// <summary>
        /// kpi and all three EmployeeRank arguments are dereferenced, so none may be null.
        /// </summary>
        public EmployeeRankingRow(DORLALIA.Services.Foundation.Base.KPIs.KPI kpi, EmployeeRank storeRank, EmployeeRank locationRank, EmployeeRank companyRank)
        {
            KPIName = kpi.Description;
            StoreRank = storeRank.Rank;
            LocationRank = locationRank.Rank;
            CompanyRank = companyRank.Rank;
            StoreRankIcon = HelperMethods.GetIcon(storeRank.Rank, storeRank.PreviousRank);
            LocationRankIcon = HelperMethods.GetIcon(locationRank.Rank, locationRank.PreviousRank);
            CompanyRankIcon = HelperMethods.GetIcon(companyRank.Rank, companyRank.PreviousRank);
        }
    }

    /// <summary>
    /// Ranks are doubles, so a fractional rank is carried as given.
    /// </summary>
    public class EmployeeRank
    {
        public double Rank { get; set; }
        public double PreviousRank { get; set; }
    }

    public class KPILeaderboardData
    {
        public double Rank { get; set; }
        public string StoreEmployee { get; set; }
        /// <summary>
        /// Built with double.ToString, which follows the current culture. For example, Rank 3 gives
        /// "#3" and Rank 3.5 gives "#3.5".
        /// </summary>
        public string FormattedRank => $"#{Rank.ToString()}";
        public string FormattedValue { get; set; }
        public bool IsCurrentEmployee { get; set; }
        public int FileID { get; set; }

    }

    /// <summary>
    /// Feeds StreaksRowCell. Title, CurrentEmployeeRank and CurrentEmployeeIcon fill the header,
    /// and LeaderboardData fills the table.
    /// </summary>
    public class LeaderboardRow
    {
        /// <summary>
        /// May be null, in which case the cell shows the header with an empty table.
        /// </summary>
        public List<KPILeaderboardData> LeaderboardData { get; set; }
        public string CurrentEmployeeRank { get; set; }
        public string CurrentEmployeePercentToTarget { get; set; }
        public string CurrentEmployeeIcon { get; set; }

        public string Title { get; set; }

        public int RowIndex { get; set; }
    }
}
