/*
 * Draws a six-week time-off calendar for the month of a chosen date, colouring each day by the
 * state of the employee's time-off request. A refresh first finds the fiscal weeks holding the
 * month's first and last days. It then loads the employee's requests for that week-aligned range
 * and maps each covered day to one request. Finally it rebuilds the grid cell by cell. Both page
 * appearance and date selection go through the same refresh, which keeps the last date shown so
 * returning to the page redraws the same month.
 */
using ESS.services.Classes;
using ESSMobile.Classes;
using ESSMobile.Components.TimeOffRequests.Classes;
using ESSMobile.Managers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeOffRequestMonthPage : BaseContentView
    {
        /// <summary>
        /// Last date passed to Refresh, so OnAppearing redraws the month the user last picked
        /// rather than today's.
        /// </summary>
        private DateTime currentDate;
        /// <summary>
        /// Fiscal weeks holding the month's first and last days; the loaded range and the grid's
        /// first cell come from these, not from the month edges.
        /// </summary>
        private FiscalWeek startWeek;
        private FiscalWeek endWeek;
        /// <summary>
        /// Month edges at the time of day of the picked date, used to tell in-month cells from
        /// padding cells.
        /// </summary>
        private DateTime monthStart;
        private DateTime monthEnd;

        private DateTime startDate
        {
            get
            {
                return startWeek.WeekStartingDate;
            }
        }
        private DateTime endDate
        {
            get
            {
                return endWeek.WeekEndingDate;
            }
        }

        /// <summary>
        /// Cell background colours; borderColor also fills the layer behind every cell, which shows
        /// as a one-unit line around the inset overlay.
        /// </summary>
        private readonly Color borderColor = Color.FromHex("#EAECED");
        private readonly Color red = Color.FromHex("#FE3324");
        private readonly Color green = Color.FromHex("#45B369");
        private readonly Color blue = Color.FromHex("#0177BC");
        public TimeOffRequestMonthPage()
        {
            currentDate = DateTime.Today;

            InitializeComponent();
        }

        /// <summary>
        /// Needs FiscalWeeksForScheduler to contain weeks covering both month edges; otherwise a
        /// week stays null and reading startDate or endDate throws inside Refresh.
        /// </summary>
        private void SetStartAndEndWeeks(DateTime date)
        {
            Title = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Month);
            // Steps back Day-1 days to the 1st, e.g. day 17 moves back 16 days.
            monthStart = date.AddDays((date.Day - 1) * -1);
            // Adds one less than the month length, e.g. 31 days gives the 31st.
            monthEnd = monthStart.AddDays(DateTime.DaysInMonth(date.Year, date.Month)-1);

            startWeek = App.Singleton.FiscalWeeksForScheduler.FirstOrDefault(x => x.WeekStartingDate <= this.monthStart && x.WeekEndingDate >= this.monthStart);
            endWeek = App.Singleton.FiscalWeeksForScheduler.FirstOrDefault(x => x.WeekStartingDate <= this.monthEnd && x.WeekEndingDate >= this.monthEnd);
        }

        public async override void OnAppearing()
        {
            base.OnAppearing();
            await Refresh(currentDate);
        }

        private async Task Refresh(DateTime newDate)
        {

            try
            {
                HelperMethods.ShowBusyIndicator();

                currentDate = newDate;

                SetStartAndEndWeeks(newDate);
                // Cleared before the await so old cells never mix with the new month's cells.
                TimeOffRequestGrid.Children.Clear();

                var timeOffRequests = await ScheduleManagerProxy.GetTimeOffRequestsForESSSchedule(App.Singleton.Employee.Session,
                                                                                                  App.Singleton.Employee.EmployeeID,
                                                                                                  JsonConvert.SerializeObject(startDate, new IsoDateTimeConverter()),
                                                                                                  JsonConvert.SerializeObject(endDate, new IsoDateTimeConverter()));
                // Maps each calendar day to one request. When requests overlap, the one listed
                // first keeps the day because later ones are skipped. A key only matches a grid
                // date with the same time of day, since the walk starts at FromDate and DateTime
                // keys compare exactly.
                Dictionary<DateTime, TimeOffRequestItem> records = new Dictionary<DateTime, TimeOffRequestItem>();
                foreach (TimeOffRequestItem item in timeOffRequests)
                {
                    for (DateTime dt = item.FromDate; dt <= item.ToDate; dt = dt.AddDays(1))
                    {
                        if (!records.ContainsKey(dt))
                            records.Add(dt, item);
                    }
                }

                // Walks 42 consecutive days (6 rows by 7 columns) from the first fiscal week's
                // start. Days past the last fiscal week still get cells but can have no loaded
                // request.
                DateTime tempDate = startDate;
                for (int row = 0; row < 6; row++)
                {
                    for (int column = 0; column < 7; column++)
                    {
                        // Each cell stacks a full-size border box, then a box inset by margin 1
                        // whose colour carries the meaning, then an optional label.
                        TimeOffRequestGrid.Children.Add(new BoxView { BackgroundColor = borderColor, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand }, column, row);

                        // Request colour wins over month membership, so a padding day with a
                        // request is still coloured by state.
                        if (records.ContainsKey(tempDate))
                        {
                            TimeOffRequestGrid.Children.Add(new BoxView { BackgroundColor = GetBackgroundColor(records[tempDate]), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = 1 }, column, row);
                        }
                        else if (tempDate >= monthStart && tempDate <= monthEnd)
                        {
                            TimeOffRequestGrid.Children.Add(new BoxView { BackgroundColor = Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#0C0C0C") : Color.White, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = 1 }, column, row);
                        }
                        else
                        {
                            TimeOffRequestGrid.Children.Add(new BoxView { BackgroundColor = Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.Black : borderColor, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = 1 }, column, row);
                        }

                        // Days before the 1st get no number. Days after monthEnd still do, because
                        // only the lower bound is checked.
                        if (tempDate >= monthStart)
                        {
                            // The detailed stack with times and request code appears only when the
                            // app version is at least 2.0; otherwise just the day number.
                            if (records.ContainsKey(tempDate) && App.Singleton.Version >= 2.0)
                            {
                                var stack = new StackLayout { Padding = 0, Spacing = 0 };
                                var day = new Label { Text = tempDate.Day.ToString(), Margin = new Thickness(10, 0), HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start };
                                TimeOffRequestItem item = records[tempDate];
                                String startTime = "";
                                string endTime = "";

                                // In units mode the first line reads AM, PM, or all day for any
                                // other units value, and the second line stays empty.
                                if (App.Singleton.SystemOptions.TimeOffRequestInUnits)
                                {
                                    switch(item.UnitsType)
                                    {
                                        case (int)UnitsType.AM:
                                            startTime = LanguageStrings.ESS_AM;
                                            break;


                                        case (int)UnitsType.PM:
                                            startTime = LanguageStrings.ESS_PM;
                                            break;

                                        default:
                                            startTime = LanguageStrings.ESS_AllDay;
                                            break;
                                    }
                                }
                                else
                                {
                                    // StartTime and EndTime are minutes from midnight. Equal
                                    // values, or the full span 0 to 1440, leave both lines blank.
                                    // For example, 540 and 1020 are formatted with the culture's
                                    // short time pattern.
                                    if (item.StartTime != item.EndTime)
                                    {
                                        if (item.StartTime != 0 || item.EndTime != 1440)
                                        {
                                            DateTime dt = DateTime.Today;
                                            dt = dt.AddMinutes(item.StartTime);
                                            startTime = dt.ToString("t");
                                            dt = DateTime.Today;
                                            dt = dt.AddMinutes(item.EndTime);
                                            endTime = dt.ToString("t");
                                        }
                                    }
                                }

                                string requestTypeText = "";
                                // Shows the matching hours bank code only for positive request
                                // types that appear in HoursBankFields; otherwise the line stays
                                // blank.
                                if (item.RequestType > 0)
                                {
                                    HoursBankField hoursBankField = App.Singleton.HoursBankFields.FirstOrDefault(x => x.Type == item.RequestType);
                                    if (hoursBankField != null)
                                        requestTypeText = hoursBankField.Code;
                                }

                                var start = new Label { Text = startTime, Margin = 0, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, FontSize = 8 };
                                var end = new Label { Text = endTime, Margin = 0, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, FontSize = 8 };
                                var type = new Label { Text = requestTypeText, Margin = 0, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, FontSize = 8 };

                                stack.Children.Add(day);
                                stack.Children.Add(start);
                                stack.Children.Add(end);
                                stack.Children.Add(type);
                                TimeOffRequestGrid.Children.Add(stack, column, row);
                            }
                            else
                                TimeOffRequestGrid.Children.Add(new Label { Text = tempDate.Day.ToString(), Margin = new Thickness(10, 0), HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start }, column, row);
                        }

                        tempDate = tempDate.AddDays(1);
                    }
                }

                // Reached only when the whole grid built without error. A failure elsewhere leaves
                // the grid partly drawn.
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException ex)
            {
                // A bad session is passed to the session handler, and this method does not hide
                // the busy indicator itself.
                HelperMethods.HandleBadSession(ex);
            }
            catch (Exception)
            {
                HelperMethods.HideBusyIndicator();
            }
        }

        /// <summary>
        /// Approved is green and declined is red. Every other state, including pending, falls to
        /// blue.
        /// </summary>
        private Color GetBackgroundColor(TimeOffRequestItem request)
        {
            switch(request.State)
            {
                case TimeOffRequestStates.Approved:
                    return green;
                case TimeOffRequestStates.Declined:
                    return red;
                default:
                    return blue;
            }
        }

        /// <summary>
        /// Reloads on a focus event of the date selector using its current date; only that date's
        /// month matters, because Refresh aligns everything to that month.
        /// </summary>
        private async void DateSelected(object sender, FocusEventArgs e)
        {
            await Refresh(DateSelector.Date);
        }
    }

}
