/*
 * Builds the page's controls in code, binding each to properties on its binding context, and
 * handles calendar taps as a two-tap date range. A tap after a completed range starts a new one,
 * and the next tap closes it; the date strings, balances and day rows are then refreshed.
 */
using ESSMobile.Components.TimeOffRequests.Classes;
using Fenbero.services.Classes;
using System;
using Xamarin.Forms;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    public partial class CreateTimeOffRequestPage : ContentPage
    {
        void InitializeComponent()
        {
            this.RequestTypePicker = new Picker();
            this.RequestTypePicker.SetBinding(Picker.ItemsSourceProperty, "RequestTypes");
            this.RequestTypePicker.SetBinding(Picker.SelectedItemProperty, "SelectedRequestType");

            var unitSection = new StackLayout();
            unitSection.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");

            var whenLabel = new Label();
            whenLabel.SetBinding(Label.TextProperty, "LanguageStrings.All_When");
            unitSection.Children.Add(whenLabel);

            var unitPicker = new Picker();
            unitPicker.SetBinding(Picker.ItemsSourceProperty, "Units");
            unitPicker.SetBinding(Picker.SelectedItemProperty, "SelectedUnit");
            unitPicker.SetBinding(VisualElement.IsEnabledProperty, "UnitSelectorEnabled");
            unitSection.Children.Add(unitPicker);

            this.CalendarWrapper = new StackLayout();

            var monthLabel = new Label();
            monthLabel.SetBinding(Label.TextProperty, "MonthName");
            this.CalendarWrapper.Children.Add(monthLabel);

            this.TimeOffCalendar = new StackLayout();
            this.CalendarWrapper.Children.Add(this.TimeOffCalendar);

            var allDayLabel = new Label();
            allDayLabel.SetBinding(Label.TextProperty, "LanguageStrings.ESS_AllDay");
            allDayLabel.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");

            var allDaySwitch = new Switch();
            allDaySwitch.SetBinding(Switch.IsToggledProperty, "AllDay");
            allDaySwitch.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");
            allDaySwitch.SetBinding(VisualElement.IsEnabledProperty, "IsMultiDay");

            var startTimeLabel = new Label();
            startTimeLabel.SetBinding(Label.TextProperty, "LanguageStrings.AtAGlance_StartTime");
            startTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");

            this.StartTimePicker = new TimePicker();
            this.StartTimePicker.SetBinding(TimePicker.TimeProperty, "StartTime");
            this.StartTimePicker.SetBinding(VisualElement.IsEnabledProperty, "TimePickerEnabled");
            this.StartTimePicker.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");

            var endTimeLabel = new Label();
            endTimeLabel.SetBinding(Label.TextProperty, "LanguageStrings.AtAGlance_EndTime");
            endTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");

            this.EndTimePicker = new TimePicker();
            this.EndTimePicker.SetBinding(TimePicker.TimeProperty, "EndTime");
            this.EndTimePicker.SetBinding(VisualElement.IsEnabledProperty, "TimePickerEnabled");
            this.EndTimePicker.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");

            this.DaysList = new ListView();
            this.DaysList.SetBinding(ListView.ItemsSourceProperty, "TimeOffRequestDays");
            this.DaysList.SetBinding(VisualElement.HeightRequestProperty, "ListHeight");
            this.DaysList.SetBinding(VisualElement.MinimumHeightRequestProperty, "ListHeight");
            this.DaysList.ItemTemplate = new DataTemplate(() =>
            {
                var rowCell = new TimeOffRequestDayRowCell();
                rowCell.RequestTypeChanged += this.TimeOffRequestDayRowCell_RequestTypeChanged;
                return rowCell;
            });

            var notesEditor = new Editor();
            notesEditor.SetBinding(Editor.TextProperty, "Notes");
            notesEditor.SetBinding(Editor.PlaceholderProperty, "LanguageStrings.ESS_Notes");

            this.SendButton = new Button();
            this.SendButton.SetBinding(Button.TextProperty, "LanguageStrings.ESS_Send");

            var content = new StackLayout();
            content.Children.Add(this.RequestTypePicker);
            content.Children.Add(unitSection);
            content.Children.Add(this.CalendarWrapper);
            content.Children.Add(allDayLabel);
            content.Children.Add(allDaySwitch);
            content.Children.Add(startTimeLabel);
            content.Children.Add(this.StartTimePicker);
            content.Children.Add(endTimeLabel);
            content.Children.Add(this.EndTimePicker);
            content.Children.Add(this.DaysList);
            content.Children.Add(notesEditor);
            content.Children.Add(this.SendButton);

            this.Content = new ScrollView { Content = content };
        }

        async void OnDateClicked(object sender, DateClickedEventArgs e)
        {
            bool clearResults = false;
            // A range is already complete, so this tap starts a new one, highlighting only the
            // tapped cell.
            if (secondDate != null)
            {
                firstDate = e.Date;
                secondDate = null;
                foreach(CalendarDayCell cell in dayCells)
                {
                    if(cell.Date == e.Date)
                    {
                        cell.SetSelected(true);
                    } else
                    {
                        cell.SetSelected(false);
                    }
                }
                clearResults = true;
                this.TimeOffRequestDays = null;
            }
            else
            {
                secondDate = e.Date;
                // Taps in reverse order are swapped: first 10th, then 5th, gives 5th to 10th.
                if (secondDate < firstDate)
                {
                    var oldSecondDate = firstDate;
                    firstDate = secondDate.Value;
                    secondDate = oldSecondDate;
                    clearResults = true;
                }
                foreach (CalendarDayCell cell in dayCells)
                {
                    if (cell.Date >= firstDate && cell.Date <= secondDate)
                    {
                        cell.SetSelected(true);
                    }
                }
            }
            this.FromDateString = firstDate.ToString("d");
            if (secondDate != null)
                this.ToDateString = ((DateTime)secondDate).ToString("d");
            else
                this.ToDateString = "";
            if (clearResults)
            {
                // Balances are reloaded before the days are recalculated.
                await this.GetBalances();
            }

            ReCalculateDays();

            // Bindings such as the all-day switch's enabled state depend on these.
            this.OnPropertyChanged("IsMultiDay");
            this.OnPropertyChanged("IsUnitRequest");
        }
    }
}
