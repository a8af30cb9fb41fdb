/*
 * Builds the phone-layout row template for ShiftExchangeDayView as a DataTemplate whose factory
 * creates a fresh ViewCell for each row. Each row is a one-row grid of three framed cells: the
 * week date, the day text and an accept button. Every binding is resolved against the row's own
 * binding context. The button passes that row object to the bound command, so the handler knows
 * which row was tapped.
 */
using DORLALIA.Services.Foundation;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    public partial class ShiftExchangeDayView : BaseContentView
    {
        /// <summary>
        /// Phone row template. Every row is a one-row grid with three cells: date, day text and
        /// accept button.
        /// </summary>
        private DataTemplate CreateMobileTemplate()
        {
            // The lambda runs once per created cell, so rows never share view instances.
            return new DataTemplate(() =>
            {
                RowDefinition rowOne = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
                // Star widths split the row proportionally: on a 300-unit-wide row the columns get
                // 60, 150 and 90 units.
                ColumnDefinition columnOne = new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) };
                ColumnDefinition columnTwo = new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) };
                ColumnDefinition columnThree = new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) };

                // With zero spacing, the cells touch. Each cell's own 1-unit padding then puts 2
                // units of grey between neighbouring cells.
                Grid g = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

                g.RowDefinitions.Add(rowOne);
                g.ColumnDefinitions.Add(columnOne);
                g.ColumnDefinitions.Add(columnTwo);
                g.ColumnDefinitions.Add(columnThree);

                ContentView date = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                Grid.SetRow(date, 0);
                Grid.SetColumn(date, 0);
                // The grey background shows only through the 1-unit padding around the white inner
                // view, which draws a thin border.
                date.BackgroundColor = Color.FromRgba(234, 236, 237, 255);
                date.Padding = new Thickness(1);

                ContentView dateInner = new ContentView { Margin = new Thickness(0), BackgroundColor = Color.White };
                Label dateText = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start, TextColor = Color.Black };
                // "WeekDate" is read from the row item set as this cell's BindingContext, not from
                // the page.
                dateText.SetBinding(Label.TextProperty, "WeekDate");
                dateInner.Content = dateText;

                date.Content = dateInner;
                g.Children.Add(date);

                ContentView dayName = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                Grid.SetRow(dayName, 0);
                Grid.SetColumn(dayName, 1);
                dayName.BackgroundColor = Color.FromRgba(234, 236, 237, 255);
                dayName.Padding = new Thickness(1);

                ContentView dayNameInner = new ContentView { Margin = new Thickness(0), BackgroundColor = Color.White };
                Label dayNameText = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, TextColor = Color.Black };
                // The day column binds the row's "Text" property and centres it, unlike the
                // start-aligned date.
                dayNameText.SetBinding(Label.TextProperty, "Text");
                dayNameInner.Content = dayNameText;

                dayName.Content = dayNameInner;
                g.Children.Add(dayName);

                ContentView accept = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                Grid.SetRow(accept, 0);
                Grid.SetColumn(accept, 2);
                accept.BackgroundColor = Color.FromRgba(234, 236, 237, 255);
                accept.Padding = new Thickness(1);

                ContentView acceptInner = new ContentView { Margin = new Thickness(0), BackgroundColor = Color.White };

                Button acceptButton = new Button
                {
                    StyleId = "AcceptButton",
                    StyleClass = new List<string> { "Primary" },
                    WidthRequest = 15,
                    Padding = new Thickness(10)
                };
                acceptButton.SetBinding(Button.TextProperty, "AcceptButtonHeader");
                acceptButton.SetBinding(Button.CommandProperty, "AcceptCommandClicked");
                // "." binds the whole row item as the command parameter, so one shared command can
                // act on the tapped row.
                acceptButton.SetBinding(Button.CommandParameterProperty, ".");
                // Hiding the button leaves its grey frame and white cell in place, so the column
                // keeps its width.
                acceptButton.SetBinding(Button.IsVisibleProperty, "AcceptButtonVisible");

                acceptInner.Content = acceptButton;

                accept.Content = acceptInner;
                g.Children.Add(accept);


                // The grid is wrapped in a ViewCell because cell-based lists such as ListView
                // expect cells from their item template.
                return new ViewCell { View = g };
            });
        }
    }
}
