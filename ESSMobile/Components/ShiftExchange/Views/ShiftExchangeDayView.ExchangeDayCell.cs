/*
 * Builds, in code, the list cell for one exchange-day item: a text label above an accept button,
 * framed by a thin grey border. Each binding uses a string path that resolves against the cell's
 * binding context. A static DataTemplate wraps the cell factory so that every cell is built from
 * the same recipe.
 */
using System.Collections.Generic;
using ESSMobile.Components.ShiftExchange.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftExchangeDayView : BaseContentView
    {
        /// <summary>
        /// Because the template is static, all instances of the view share it, and it calls the
        /// factory each time it needs a new cell.
        /// </summary>
        private static readonly DataTemplate ExchangeDayItemTemplate = new DataTemplate(CreateExchangeDayCell);

        public ShiftExchangeDayView()
        {
            InitializeComponent();
        }

        private static ViewCell CreateExchangeDayCell()
        {
            var textLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = Color.Black,
                FontSize = 12d
            };
            textLabel.SetBinding(Label.TextProperty, "Text");

            var acceptButton = new Button
            {
                StyleId = "AcceptButton",
                StyleClass = new List<string> { "Primary" },
                WidthRequest = 20d
            };
            acceptButton.SetBinding(Button.TextProperty, "AcceptButtonHeader");
            acceptButton.SetBinding(Button.CommandProperty, "AcceptCommandClicked");
            // The "." path passes the bound item itself, so the command receives the item whose
            // button was tapped.
            acceptButton.SetBinding(Button.CommandParameterProperty, ".");
            acceptButton.SetBinding(VisualElement.IsVisibleProperty, "AcceptButtonVisible");

            var itemLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 10d,
                Children = { textLabel, acceptButton }
            };

            var card = new ContentView
            {
                Margin = new Thickness(0d),
                BackgroundColor = Color.White,
                Content = itemLayout
            };

            // The grey background shows only through the 1-unit padding around the white card,
            // which draws a 1-unit border on every side.
            var border = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(234, 236, 237),
                Padding = new Thickness(1d),
                Content = card
            };
            Grid.SetRow(border, 0);
            Grid.SetColumn(border, 0);

            // A single star-sized row and column with zero spacing let the border fill the whole
            // cell with no gaps.
            var grid = new Grid
            {
                RowSpacing = 0d,
                ColumnSpacing = 0d,
                RowDefinitions = { new RowDefinition { Height = new GridLength(1d, GridUnitType.Star) } },
                ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) } }
            };
            grid.Children.Add(border);

            return new ViewCell { View = grid };
        }
    }
}
