/*
 * Builds the row template for a day's shift-exchange list, where each row shows an item's text and
 * an accept button whose label, command and visibility come from that item's bound properties. The
 * view binds to itself, while every row made by the template binds to its own list item.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    public partial class ShiftExchangeDayView : BaseContentView
    {
        public ShiftExchangeDayView()
        {
            InitializeComponent();
            // Set after InitializeComponent so the elements it built take the view itself as their
            // binding source.
            BindingContext = this;
        }

        private static DataTemplate CreateDayItemTemplate()
        {
            // The factory runs once per displayed item, so each row gets its own controls, and the
            // binding paths below resolve against that item.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                var textLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontSize = 12
                };
                textLabel.SetBinding(Label.TextProperty, "Text");

                var acceptButton = new Button
                {
                    StyleId = "AcceptButton",
                    WidthRequest = 20,
                    StyleClass = new List<string> { "Primary" }
                };
                acceptButton.SetBinding(Button.TextProperty, "AcceptButtonHeader");
                acceptButton.SetBinding(Button.CommandProperty, "AcceptCommandClicked");
                // Path "." passes the whole bound item to the command, so the command knows which
                // row was accepted.
                acceptButton.SetBinding(Button.CommandParameterProperty, ".");
                acceptButton.SetBinding(VisualElement.IsVisibleProperty, "AcceptButtonVisible");

                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 10
                };
                stack.Children.Add(textLabel);
                stack.Children.Add(acceptButton);

                var innerView = new ContentView
                {
                    Margin = new Thickness(0),
                    BackgroundColor = Color.White,
                    Content = stack
                };

                // The 1-unit padding leaves a strip of this grey showing around the white inner
                // view, which draws a thin border.
                var borderView = new ContentView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex("#EAECED"),
                    Padding = new Thickness(1),
                    Content = innerView
                };
                Grid.SetRow(borderView, 0);
                Grid.SetColumn(borderView, 0);
                grid.Children.Add(borderView);

                return new ViewCell { View = grid };
            });
        }
    }
}
