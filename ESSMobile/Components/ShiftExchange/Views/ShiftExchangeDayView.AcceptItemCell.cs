/*
 * Builds, in code, the list cell for items that can be accepted: the item's text above a button
 * that runs the item's accept command, passing the item itself. The stack sits in a white view
 * inside a grey view with one unit of padding, so the grey shows as a thin border. The whole is
 * placed in a one-cell grid and wrapped in a ViewCell.
 */
using ESSMobile.Extensions.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftExchangeDayView : BaseContentView
    {
        /// <summary>
        /// Each read of this property creates a new DataTemplate that uses the factory below to
        /// build the cell's controls.
        /// </summary>
        private static DataTemplate AcceptItemTemplate => new DataTemplate(CreateAcceptItemCell);

        private static object CreateAcceptItemCell()
        {
            var textLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = Color.Black,
                FontSize = 12d
            };
            textLabel.SetBinding(Label.TextProperty, new Binding("Text"));

            var acceptButton = new Button
            {
                StyleId = "AcceptButton",
                StyleClass = new[] { "Primary" },
                WidthRequest = 20d
            };
            acceptButton.SetBinding(Button.TextProperty, new Binding("AcceptButtonHeader"));
            acceptButton.SetBinding(Button.CommandProperty, new Binding("AcceptCommandClicked"));
            // Binding "." passes the cell's whole binding context, the item, so a shared command
            // can tell which item was accepted.
            acceptButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            // The button shows only while the item's AcceptButtonVisible is true.
            acceptButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("AcceptButtonVisible"));

            var itemStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 10d
            };
            itemStack.Children.Add(textLabel);
            itemStack.Children.Add(acceptButton);

            var innerView = new ContentView
            {
                Margin = new Thickness(0d),
                BackgroundColor = Color.White,
                Content = itemStack
            };

            // The one-unit padding lets this grey background show around the white inner view as a
            // border.
            var borderView = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#EAECED"),
                Padding = new Thickness(1d),
                Content = innerView
            };
            Grid.SetRow(borderView, 0);
            Grid.SetColumn(borderView, 0);

            var grid = new Grid
            {
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            // The single star-sized row and column let the bordered view fill the whole cell.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.Children.Add(borderView);

            return new ViewCell { View = grid };
        }
    }
}
