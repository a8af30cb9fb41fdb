/*
 * Builds the schedule page's whole visual tree in code and sets it as Body. One vertical stack
 * holds three views. The first is a phone week list of shifts with two action buttons. The second
 * is a tablet week row that starts hidden. The third is a month view with a navigation header,
 * weekday names and an empty 6×7 day grid. Every text comes from a binding path string resolved
 * against the page's binding context, and clicks go to the page's handlers. The fields keep the
 * views that other code needs to reach.
 */
using System.Collections.Generic;
using System.Windows.Input;
using ESSMobile.Components.Schedule.Classes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Calendars.Abstractions;
using Microsoft.AppCenter.Analytics;

namespace ESSMobile.Components.Schedule.Views
{
    public partial class SchedulePage : BaseContentView
    {
        /// <summary>
        /// Outer colour of each tablet day cell; with Padding 1 around an inner LightGray view, it
        /// shows as a one-unit border.
        /// </summary>
        private static readonly Color DayCellBackground = Color.FromRgb(234, 236, 237);

        private StackLayout ScheduleWeekView;
        private Button AcknowledgeButton;
        private ContentView ScheduleWeekViewTablet;
        private ContentView ScheduleMonthView;
        private Grid CustomMonthView;

        public SchedulePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this method assigns the view fields, so it must run before they are used; Body is
        /// set last, after the tree is complete.
        /// </summary>
        private void InitializeComponent()
        {
            var rootLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Phone week view: shift list and action buttons
            ScheduleWeekView = new StackLayout
            {
                StyleId = "ScheduleWeekView",
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var shiftScroll = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var shiftList = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0
            };
            shiftList.SetBinding(BindableLayout.ItemsSourceProperty, "WeekViewShiftData");

            var shiftTemplate = LoadDataTemplate();
            BindableLayout.SetItemTemplate(shiftList, shiftTemplate);

            shiftScroll.Content = shiftList;
            ScheduleWeekView.Children.Add(shiftScroll);

            var buttonBar = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 60,
                MinimumHeightRequest = 60
            };

            var updateCalendarButton = new Button
            {
                StyleClass = new List<string> { "Secondary" },
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            updateCalendarButton.SetBinding(Button.TextProperty, "LanguageStrings.ESS_UpdateCalendar");
            updateCalendarButton.Clicked += UpdateCalendarClicked;
            buttonBar.Children.Add(updateCalendarButton);

            AcknowledgeButton = new Button
            {
                StyleId = "AcknowledgeButton",
                StyleClass = new List<string> { "Primary" },
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            AcknowledgeButton.Clicked += AcknowledgeSchedule;
            buttonBar.Children.Add(AcknowledgeButton);

            ScheduleWeekView.Children.Add(buttonBar);
            rootLayout.Children.Add(ScheduleWeekView);

            // Tablet week view: one cell per day
            ScheduleWeekViewTablet = new ContentView
            {
                StyleId = "ScheduleWeekViewTablet",
                IsVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var weekGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            weekGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            for (int i = 0; i < 7; i++)
            {
                weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }

            var emptyCell = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = DayCellBackground,
                HeightRequest = 40,
                Padding = new Thickness(1),
                Content = new ContentView
                {
                    Margin = new Thickness(0),
                    BackgroundColor = Color.LightGray
                }
            };
            Grid.SetRow(emptyCell, 0);
            Grid.SetColumn(emptyCell, 0);
            weekGrid.Children.Add(emptyCell);

            for (int day = 0; day < 7; day++)
            {
                weekGrid.Children.Add(CreateWeekDayCell(day + 1, "Day" + day + "Header", "Day" + day + "Shift"));
            }

            ScheduleWeekViewTablet.Content = weekGrid;
            rootLayout.Children.Add(ScheduleWeekViewTablet);

            // Month view: navigation header, weekday names and day grid
            ScheduleMonthView = new ContentView
            {
                StyleId = "ScheduleMonthView",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var monthLayout = new StackLayout { Spacing = 0 };

            var calendarHeader = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StyleClass = new List<string> { "CalendarHeader" },
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 0, 10)
            };

            var calendarHeaderLayout = new StackLayout { Spacing = 0 };

            var monthNavigationGrid = new Grid();
            monthNavigationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            monthNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            monthNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            monthNavigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

            var previousMonthButton = new Button
            {
                Text = "<",
                TextColor = Color.Black
            };
            previousMonthButton.Clicked += PreviousMonthClicked;
            var previousMonthContainer = new ContentView
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(2, 0, 0, 0),
                HeightRequest = 40,
                Content = previousMonthButton
            };
            Grid.SetRow(previousMonthContainer, 0);
            Grid.SetColumn(previousMonthContainer, 0);
            monthNavigationGrid.Children.Add(previousMonthContainer);

            var monthNameLabel = new Label
            {
                FontSize = 16,
                FontAttributes = FontAttributes.Bold
            };
            monthNameLabel.SetBinding(Label.TextProperty, "MonthName");
            var monthNameContainer = new ContentView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = monthNameLabel
            };
            Grid.SetRow(monthNameContainer, 0);
            Grid.SetColumn(monthNameContainer, 1);
            monthNavigationGrid.Children.Add(monthNameContainer);

            var nextMonthButton = new Button
            {
                Text = ">",
                TextColor = Color.Black
            };
            nextMonthButton.Clicked += NextMonthClicked;
            var nextMonthContainer = new ContentView
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 2),
                HeightRequest = 40,
                Content = nextMonthButton
            };
            Grid.SetRow(nextMonthContainer, 0);
            Grid.SetColumn(nextMonthContainer, 2);
            monthNavigationGrid.Children.Add(nextMonthContainer);

            calendarHeaderLayout.Children.Add(monthNavigationGrid);

            var dayNamesGrid = new Grid
            {
                ColumnSpacing = 1,
                RowSpacing = 1
            };
            dayNamesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            for (int i = 0; i < 7; i++)
            {
                dayNamesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
            for (int day = 0; day < 7; day++)
            {
                dayNamesGrid.Children.Add(CreateDayNameCell(day, "Day" + day + "Name"));
            }

            calendarHeaderLayout.Children.Add(dayNamesGrid);
            calendarHeader.Content = calendarHeaderLayout;
            monthLayout.Children.Add(calendarHeader);

            CustomMonthView = new Grid
            {
                StyleId = "CustomMonthView",
                ColumnSpacing = 1,
                RowSpacing = 1,
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            for (int i = 0; i < 6; i++)
            {
                CustomMonthView.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            }
            for (int i = 0; i < 7; i++)
            {
                CustomMonthView.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }

            monthLayout.Children.Add(CustomMonthView);
            ScheduleMonthView.Content = monthLayout;
            rootLayout.Children.Add(ScheduleMonthView);

            Body = rootLayout;
        }

        /// <summary>
        /// Labels bind by path; day 0 binds "Day0Header" and "Day0Shift" and, since the caller
        /// passes day+1, lands in column 1 beside the empty cell in column 0.
        /// </summary>
        private static ContentView CreateWeekDayCell(int column, string headerPath, string shiftPath)
        {
            var headerLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Black
            };
            headerLabel.SetBinding(Label.TextProperty, headerPath);

            var shiftLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold
            };
            shiftLabel.SetBinding(Label.TextProperty, shiftPath);

            var dayLayout = new StackLayout { Orientation = StackOrientation.Vertical };
            dayLayout.Children.Add(headerLabel);
            dayLayout.Children.Add(shiftLabel);

            var cell = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = DayCellBackground,
                HeightRequest = 40,
                Padding = new Thickness(1),
                Content = new ContentView
                {
                    Margin = new Thickness(0),
                    BackgroundColor = Color.LightGray,
                    Content = dayLayout
                }
            };
            // Grid placement is set here as attached properties, so the caller only adds the cell.
            Grid.SetRow(cell, 0);
            Grid.SetColumn(cell, column);
            return cell;
        }

        /// <summary>
        /// Column equals the day index 0–6; day 3 binds "Day3Name".
        /// </summary>
        private static ContentView CreateDayNameCell(int column, string namePath)
        {
            var nameLabel = new Label
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold
            };
            nameLabel.SetBinding(Label.TextProperty, namePath);

            var cell = new ContentView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = nameLabel
            };
            Grid.SetRow(cell, 0);
            Grid.SetColumn(cell, column);
            return cell;
        }
    }
}
