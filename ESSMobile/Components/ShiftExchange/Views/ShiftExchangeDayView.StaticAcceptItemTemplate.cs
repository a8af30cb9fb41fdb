/*
 * Builds in code the list cell for an accept item: a one-cell grid holding a grey view whose
 * one-unit padding frames a white panel, which stacks a bound text label above a bound accept
 * button.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftExchangeDayView : BaseContentView
    {
        private static DataTemplate CreateAcceptItemTemplate()
        {
            // The lambda runs each time the list needs a new cell, so every cell gets its own view
            // tree and bindings.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowSpacing = 0d,
                    ColumnSpacing = 0d
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1d, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });

                // The grey background shows only through the one-unit padding around the white
                // inner view, so it draws as a thin border.
                var border = new ContentView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromHex("#EAECED"),
                    Padding = new Thickness(1d)
                };
                Grid.SetRow(border, 0);
                Grid.SetColumn(border, 0);

                var content = new ContentView
                {
                    Margin = new Thickness(0d),
                    BackgroundColor = Color.White
                };

                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 10d
                };

                var textLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontSize = 12d
                };
                // Bindings resolve against the item set as the cell's binding context, so the
                // label shows that item's Text value.
                textLabel.SetBinding(Label.TextProperty, "Text");
                stack.Children.Add(textLabel);

                var acceptButton = new Button
                {
                    StyleId = "AcceptButton",
                    StyleClass = new List<string> { "Primary" },
                    WidthRequest = 20d
                };
                acceptButton.SetBinding(Button.TextProperty, "AcceptButtonHeader");
                acceptButton.SetBinding(Button.CommandProperty, "AcceptCommandClicked");
                // The path "." passes the whole bound item as the command parameter, which tells
                // the command which item was accepted.
                acceptButton.SetBinding(Button.CommandParameterProperty, ".");
                // When AcceptButtonVisible is false the button is hidden, but the label still
                // shows.
                acceptButton.SetBinding(VisualElement.IsVisibleProperty, "AcceptButtonVisible");
                stack.Children.Add(acceptButton);

                content.Content = stack;
                border.Content = content;
                grid.Children.Add(border);

                return new ViewCell { View = grid };
            });
        }
    }
}
