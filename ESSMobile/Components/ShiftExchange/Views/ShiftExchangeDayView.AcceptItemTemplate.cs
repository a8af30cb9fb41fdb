/*
 * Builds the list-cell template for accept items in the shift exchange day view. Each cell shows
 * the item's text above an accept button inside a one-unit grey outline. The label and button take
 * their text, command and visibility from the cell's binding context through property-name
 * bindings, so the bound item must expose those names.
 */
using System.Collections.Generic;
using Xamarin.Forms;


using ESSMobile.Utils;
using ESSMobile.Components.ShiftExchange.Models;

using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace ESSMobile.Components.ShiftExchange.Views
{
    public partial class ShiftExchangeDayView : BaseContentView
    {
        private DataTemplate CreateAcceptItemTemplate()
        {
            // The factory runs once for each cell the list creates, so each cell gets its own
            // label, button and layout rather than sharing controls.
            return new DataTemplate(() =>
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
                    WidthRequest = 20d,
                    StyleClass = new List<string> { "Primary" }
                };
                acceptButton.SetBinding(Button.TextProperty, "AcceptButtonHeader");
                acceptButton.SetBinding(Button.CommandProperty, "AcceptCommandClicked");
                // The "." path binds the whole item, so the accept command receives the item of
                // the row that was tapped.
                acceptButton.SetBinding(Button.CommandParameterProperty, ".");
                // The button's visibility follows a per-item value, so cells can show the text
                // alone.
                acceptButton.SetBinding(VisualElement.IsVisibleProperty, "AcceptButtonVisible");

                var contentStack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 10d
                };
                contentStack.Children.Add(textLabel);
                contentStack.Children.Add(acceptButton);

                var innerView = new ContentView
                {
                    Margin = new Thickness(0d),
                    BackgroundColor = Color.White,
                    Content = contentStack
                };

                // The one-unit padding lets this grey background show around the white inner view,
                // which draws a thin border round the cell.
                var borderView = new ContentView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.FromRgb(234, 236, 237),
                    Padding = new Thickness(1d),
                    Content = innerView
                };
                Grid.SetRow(borderView, 0);
                Grid.SetColumn(borderView, 0);

                var cellGrid = new Grid
                {
                    RowSpacing = 0d,
                    ColumnSpacing = 0d
                };
                // A single star row and column let the bordered view take the full cell area.
                cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1d, GridUnitType.Star) });
                cellGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
                cellGrid.Children.Add(borderView);

                return new ViewCell { View = cellGrid };
            });
        }
    }
}
