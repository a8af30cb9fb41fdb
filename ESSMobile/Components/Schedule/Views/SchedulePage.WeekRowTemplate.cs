/*
 * Builds the item template for the schedule's week view: each row has a fixed-width day column
 * showing the day name and number, a thin vertical divider, then the shift time and duration, with
 * a one-pixel separator below. All text, text colour and the day background come from bindings on
 * each item's BindingContext. Tapping anywhere in a row passes that row's item to WeekDayTapped.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using ESSMobile.Components.Schedule.Classes;

namespace ESSMobile.Components.Schedule.Views
{
    public partial class SchedulePage : BaseContentView
    {

        /// <summary>
        /// The list runs the factory lambda each time it needs a new cell, so every row gets its
        /// own view tree and its own tap handler.
        /// </summary>
        DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                // Zero spacing lets the separator sit directly under the row, with only its own
                // margin between them.
                StackLayout containerLayout = new StackLayout()
                {
                    Spacing = 0
                };

                StackLayout rowLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 80,
                    Padding = new Thickness(10, 0)
                };

                // The fixed 100 width keeps the shift details of every row starting at the same x
                // position.
                StackLayout shiftLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    WidthRequest = 100,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                StackLayout dayLabelView = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                dayLabelView.SetBinding(VisualElement.BackgroundColorProperty, new Binding() { Path = "DayBackgroundColor" });

                Label dayNameLabel = new Label()
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    FontSize = 22
                };
                dayNameLabel.SetBinding(Label.TextProperty, new Binding() { Path = "DayName" });
                dayNameLabel.SetBinding(Label.TextColorProperty, new Binding() { Path = "DayTextColor" });
                dayLabelView.Children.Add(dayNameLabel);

                Label dayNumLabel = new Label()
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 22
                };
                dayNumLabel.SetBinding(Label.TextProperty, new Binding() { Path = "DayNum" });
                dayNumLabel.SetBinding(Label.TextColorProperty, new Binding() { Path = "DayTextColor" });
                dayLabelView.Children.Add(dayNumLabel);

                shiftLayout.Children.Add(dayLabelView);

                // The divider is 2 wide and pinned to the right edge of the day column.
                shiftLayout.Children.Add(new BoxView()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 2,
                    StyleClass = new List<string> { "Unclickable" },
                    HorizontalOptions = LayoutOptions.End
                });

                rowLayout.Children.Add(shiftLayout);


                // CenterAndExpand centres the time and duration pair vertically within the 80-high
                // row.
                StackLayout innerContainerLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Label shiftTimeLabel = new Label();
                shiftTimeLabel.SetBinding(Label.TextProperty, new Binding() { Path = "ShiftTime" });
                innerContainerLayout.Children.Add(shiftTimeLabel);
                Label shiftDurationLabel = new Label();
                shiftDurationLabel.SetBinding(Label.TextProperty, new Binding() { Path = "ShiftDuration" });
                innerContainerLayout.Children.Add(shiftDurationLabel);
                rowLayout.Children.Add(innerContainerLayout);

                containerLayout.Children.Add(rowLayout);

                var dayTapGesture = new TapGestureRecognizer();
                // The BindingContext is read when the tap happens, not when the view is built, so
                // a recycled cell reports the item it currently shows. A context that is not a
                // WeekViewShift throws InvalidCastException, and a null context is passed on as
                // null.
                dayTapGesture.Tapped += (sender, e) => WeekDayTapped((WeekViewShift)containerLayout.BindingContext);
                // The recognizer sits on the outer container, so a tap on the separator area also
                // counts as a tap on the row.
                containerLayout.GestureRecognizers.Add(dayTapGesture);


                // The separator is inset 10 on each side, matching the row padding, and uses a
                // fixed colour instead of a binding.
                containerLayout.Children.Add(new BoxView()
                {
                    HeightRequest = 1,
                    BackgroundColor = new Color(0.9372549057006836, 0.9372549057006836, 0.8901960849761963, 1),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(10, 5)
                });

                return containerLayout;

            });
        }
    }
}
