/*
 * Fills a grid row of one KPI's store, location and company ranks with icons from its bound
 * ranking row, shading it by row parity.
 */
using ESSMobile.Components.Rankings.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeeRankingRowCell : Grid
    {
        public EmployeeRankingRowCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other context, null included, skips the update, so the labels keep their last
            // values.
            if (BindingContext is EmployeeRankingRow row)
            {
                KPILabel.Text = row.KPIName;
                StoreRankLabel.Text = row.StoreRank.ToString();
                StoreRankIcon.Source = row.StoreRankIcon;

                // The bottom controls show the location rank and the top controls show the company
                // rank.
                BottomRankLabel.Text = row.LocationRank.ToString();
                BottomRankIcon.Source = row.LocationRankIcon;

                TopRankLabel.Text = row.CompanyRank.ToString();
                TopRankIcon.Source = row.CompanyRankIcon;

                // Even indexes such as 0 take the even colours and odd indexes such as 3 take the
                // odd colours, in light and dark theme.
                this.SetAppThemeColor(Grid.BackgroundColorProperty, (row.RowIndex % 2 == 0) ? HelperMethods.LightEven : HelperMethods.LightOdd, (row.RowIndex % 2 == 0) ? HelperMethods.DarkEven : HelperMethods.DarkOdd);
            }
        }
    }
}
