/*
 * Builds, in code, the list cell for one shift exchange item: a text label above an accept button,
 * framed by a thin grey border. The label and button take their text, command and visibility from
 * string-path bindings against the cell's BindingContext. Each call returns a new cell with its
 * own controls.
 */
using ESSMobile.Model;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    public partial class ShiftExchangeDayView : BaseContentView
    {
        private static ViewCell CreateShiftExchangeItemCell()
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
            // Binding paths are plain strings, so renaming the bound model property breaks this
            // binding without any compile-time error.
            textLabel.SetBinding(Label.TextProperty, "Text");

            var acceptButton = new Button
            {
                StyleId = "AcceptButton",
                WidthRequest = 20,
                StyleClass = new List<string> { "Primary" }
            };
            acceptButton.SetBinding(Button.TextProperty, "AcceptButtonHeader");
            acceptButton.SetBinding(Button.CommandProperty, "AcceptCommandClicked");
            // The path "." passes the bound item itself as the parameter, so the command receives
            // the exact item whose button was pressed.
            acceptButton.SetBinding(Button.CommandParameterProperty, ".");
            acceptButton.SetBinding(VisualElement.IsVisibleProperty, "AcceptButtonVisible");

            var itemLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 10
            };
            itemLayout.Children.Add(textLabel);
            itemLayout.Children.Add(acceptButton);

            var innerView = new ContentView
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.White,
                Content = itemLayout
            };

            // The grey background shows only through the 1-unit padding, which draws a one-unit
            // border around the white inner view.
            var borderView = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(234, 236, 237),
                Padding = new Thickness(1),
                Content = innerView
            };
            Grid.SetRow(borderView, 0);
            Grid.SetColumn(borderView, 0);
            grid.Children.Add(borderView);

            return new ViewCell { View = grid };
        }
    }
}
