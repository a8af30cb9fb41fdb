/*
 * Displays one ranked KPI row in a list. When the cell receives a RankedKPIRow as its binding
 * context, it copies the name and three formatted period values into its labels. It then paints
 * the whole row in a color chosen from the row's index, so consecutive rows alternate shades. The
 * two shades are static and are picked according to the app theme.
 */
using ESSMobile.Components.Rankings.Classes;
using Fenbero.services.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KPIViewCell : ViewCell
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KPIViewCell"/> class.
        /// </summary>
        public KPIViewCell()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Upon binding context change from default implementation, populate the views with data.
		/// </summary>
		protected override void OnBindingContextChanged()
        {
            // The base handling runs first, before the cell's own labels are filled from the new
            // context.
            base.OnBindingContextChanged();

            // Any other context type, or null, yields null here, and the cell's labels and colors
            // stay as they were.
            RankedKPIRow rankedKPIRow = BindingContext as RankedKPIRow;

            if (rankedKPIRow != null)
            {
                var rowBackgroundColor = GetBackGroundColor(rankedKPIRow.RowIndex);

                KPINameLabel.Text = rankedKPIRow.KPIName;
                WTDLabel.Text = rankedKPIRow.FormattedWTDValue;
                PTDLabel.Text = rankedKPIRow.FormattedPTDValue;
                QTDLabel.Text = rankedKPIRow.FormattedQTDValue;
                SetRowBackGroundColor(rowBackgroundColor);
            }

        }

        /// <summary>
        /// Sets the cell's background color.
        /// </summary>
        /// <param name="backgroundColor">Background color.</param>
        private void SetRowBackGroundColor(Color backgroundColor)
        {
            // The same color goes on every named container and label, so no element within the row
            // shows a different shade.
            Column0.BackgroundColor = backgroundColor;
            Column1.BackgroundColor = backgroundColor;
            Column2.BackgroundColor = backgroundColor;
            KPINameLabel.BackgroundColor = backgroundColor;
            WTDLabel.BackgroundColor = backgroundColor;
            WTDLabelName.BackgroundColor = backgroundColor;
            PTDLabel.BackgroundColor = backgroundColor;
            PTDLabelName.BackgroundColor = backgroundColor;
            QTDLabel.BackgroundColor = backgroundColor;
            QTDLabelName.BackgroundColor = backgroundColor;
            KPIViewCellGrid.BackgroundColor = backgroundColor;
            RowWrapper.BackgroundColor = backgroundColor;
        }

        /// <summary>
        /// Gets the cell background color.
        /// </summary>
        /// <returns>The background color.</returns>
        /// <param name="rowIndex">Row index.</param>
        public static Color GetBackGroundColor(int rowIndex)
        {
            var backgroundColor = DEFAULTCOLOR;

            // Only a remainder of exactly 1 counts as odd. For example, row 3 gives 1 and gets the
            // odd color, row 4 gives 0, and a negative odd index such as -3 gives -1, so both keep
            // the default.
            if (rowIndex % 2 == 1)
                backgroundColor = ODDROWCOLOR;

            return backgroundColor;
        }

        /// <summary>
        /// Both colors are evaluated once when the type initializes, from the theme in effect then,
        /// so a later theme change does not alter them.
        /// </summary>
        public static Color DEFAULTCOLOR = Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#0C0C0C") : Color.FromHex("#FFFFFF");
        public static Color ODDROWCOLOR = Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#313131") : Color.FromHex("#E7E9F0");

        public LanguageStrings LanguageStrings
        {
            // Read from the app singleton on every access; nothing is cached in the cell.
            get { return App.Singleton.LanguageStrings; }
        }
    }
}
