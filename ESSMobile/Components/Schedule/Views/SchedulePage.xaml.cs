/*
 * Shows an employee's schedule as either a month calendar or a seven-day week list, and a toolbar
 * button whose label is bound to ToggleText switches between them. The constructor builds the
 * toolbar, makes the page its own binding context and starts the monthly fetch. calendarDate and
 * the hidden date picker's Date together decide which period is loaded. The month path serializes
 * the picker date, awaits ScheduleManager.GetMonthlySchedule and hands the shifts to
 * SetupMonthCalendar. The week path serializes the current fiscal week and receives its activities
 * through the GetWeeklyScheduleCompleted callback. DateTapped and WeekDayTapped open a single
 * day's shifts in a day page or view.
 */
using ESS.services.Classes;
using ESSMobile;
using ESSMobile.Classes;
using ESSMobile.Components.Schedule.Classes;
using ESSMobile.Managers;
using FFImageLoading.Svg.Forms;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.Base.Fiscal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace ESSMobile.Components.Schedule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SchedulePage : BaseContentView
    {
        /// <summary>
        /// Only one of the two flags is true at a time: the constructor starts in month mode, and
        /// ChangeView_Clicked always flips both together.
        /// </summary>
        private bool isWeekView = false;
        private bool isMonthView = false;

        private List<WeekViewShift> weekViewShiftData;
        public bool IsWeekView { get { return isWeekView; } set { isWeekView = value; OnPropertyChanged(nameof(IsWeekView)); } }
        public bool IsMonthView { get { return isMonthView; } set { isMonthView = value; OnPropertyChanged(nameof(IsMonthView)); } }
        public List<WeekViewShift> WeekViewShiftData { get { return weekViewShiftData; } set { weekViewShiftData = value; OnPropertyChanged(nameof(WeekViewShiftData)); } }

        private readonly ScheduleManager scheduleManager;
        private bool IsTablet {get; set;}

        /// <summary>
        /// Date that picks the month or week to load. The date picker and the month arrows move it,
        /// and SetCurrentFiscalWeekFromCalendar and GetCurrentMonthName read it.
        /// </summary>
        private DateTime calendarDate;
        private FiscalWeek currentFiscalWeek;
        /// <summary>
        /// Raw activities from the last weekly fetch; WeekDayTapped derives a day's shifts from
        /// them again.
        /// </summary>
        private List<ESSEmployeeActivity> employeeActivityData;
        /// <summary>
        /// Hidden picker whose Date is what GetMonthlySchedule sends, so any path that changes the
        /// month must set it before fetching.
        /// </summary>
        private readonly DatePicker datePickerActual;
        private string monthName;
        private string day0Name;
        private string day1Name;
        private string day2Name;
        private string day3Name;
        private string day4Name;
        private string day5Name;
        private string day6Name;
        /// <summary>
        /// Shifts from the last successful monthly fetch, filtered by date in DateTapped.
        /// </summary>
        private List<ShiftData> monthlyShiftData;

        private string day0Header;
        private string day0Shift;

        private string day1Header;
        private string day1Shift;

        private string day2Header;
        private string day2Shift;

        private string day3Header;
        private string day3Shift;

        private string day4Header;
        private string day4Shift;

        private string day5Header;
        private string day5Shift;

        private string day6Header;
        private string day6Shift;

        private string toggleText;

        public FiscalWeek CurrentFiscalWeek { get {return currentFiscalWeek; } set { currentFiscalWeek = value; OnPropertyChanged("CurrentFiscalWeek"); } }
        public List<ESSEmployeeActivity> EmployeeActivityData { get { return employeeActivityData; } set { employeeActivityData = value; OnPropertyChanged(nameof(EmployeeActivityData)); } }

        public string MonthName { get => monthName; set { monthName = value; OnPropertyChanged(nameof(MonthName)); } }
        /// <summary>
        /// Abbreviated weekday labels, rotated by SetDayName to start at the configured first day
        /// of the week.
        /// </summary>
        public string Day0Name { get => day0Name; set { day0Name = value; OnPropertyChanged(nameof(Day0Name)); } }
        public string Day1Name { get => day1Name; set { day1Name = value; OnPropertyChanged(nameof(Day1Name)); } }
        public string Day2Name { get => day2Name; set { day2Name = value; OnPropertyChanged(nameof(Day2Name)); } }
        public string Day3Name { get => day3Name; set { day3Name = value; OnPropertyChanged(nameof(Day3Name)); } }
        public string Day4Name { get => day4Name; set { day4Name = value; OnPropertyChanged(nameof(Day4Name)); } }
        public string Day5Name { get => day5Name; set { day5Name = value; OnPropertyChanged(nameof(Day5Name)); } }
        public string Day6Name { get => day6Name; set { day6Name = value; OnPropertyChanged(nameof(Day6Name)); } }

        /// <summary>
        /// Date and shift text for each of the seven week days, copied from the list built in
        /// GetWeeklyScheduleCompleted.
        /// </summary>
        public string Day0Header { get => day0Header; set { day0Header = value; OnPropertyChanged(nameof(Day0Header)); } }
        public string Day1Header { get => day1Header; set { day1Header = value; OnPropertyChanged(nameof(Day1Header)); } }
        public string Day2Header { get => day2Header; set { day2Header = value; OnPropertyChanged(nameof(Day2Header)); } }
        public string Day3Header { get => day3Header; set { day3Header = value; OnPropertyChanged(nameof(Day3Header)); } }
        public string Day4Header { get => day4Header; set { day4Header = value; OnPropertyChanged(nameof(Day4Header)); } }
        public string Day5Header { get => day5Header; set { day5Header = value; OnPropertyChanged(nameof(Day5Header)); } }
        public string Day6Header { get => day6Header; set { day6Header = value; OnPropertyChanged(nameof(Day6Header)); } }

        public string Day0Shift { get => day0Shift; set { day0Shift = value; OnPropertyChanged(nameof(Day0Shift)); } }
        public string Day1Shift { get => day1Shift; set { day1Shift = value; OnPropertyChanged(nameof(Day1Shift)); } }
        public string Day2Shift { get => day2Shift; set { day2Shift = value; OnPropertyChanged(nameof(Day2Shift)); } }
        public string Day3Shift { get => day3Shift; set { day3Shift = value; OnPropertyChanged(nameof(Day3Shift)); } }
        public string Day4Shift { get => day4Shift; set { day4Shift = value; OnPropertyChanged(nameof(Day4Shift)); } }
        public string Day5Shift { get => day5Shift; set { day5Shift = value; OnPropertyChanged(nameof(Day5Shift)); } }
        public string Day6Shift { get => day6Shift; set { day6Shift = value; OnPropertyChanged(nameof(Day6Shift)); } }

        public string ToggleText { get => toggleText; set { toggleText = value; OnPropertyChanged(nameof(ToggleText)); } }

        public SchedulePage(DateTime dateToUse)
        {
            InitializeComponent();

            // The page binds to itself, so the Day*, MonthName and ToggleText setters raise the
            // change notifications the bound elements react to.
            BindingContext = this;

            scheduleManager = new ScheduleManager();
            WeekViewShiftData = new List<WeekViewShift>();
            Title = LanguageStrings.ESS_Schedule;

            IsMonthView = true;
            IsWeekView = false;

            var barLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            ToggleText = LanguageStrings.All_Week;

            var toggleButton = new Button()
            {
                StyleClass = new string[] { "Default", "" },

            }; 

            // The label follows ToggleText, which ChangeView_Clicked swaps on each mode change.
            toggleButton.SetBinding(Button.TextProperty, new Binding("ToggleText", source: this));
            toggleButton.Clicked += ChangeView_Clicked;
            barLayout.Children.Add(toggleButton);

            datePickerActual = new DatePicker { IsVisible = false };
            // Date is set before DateSelected is subscribed, so the initial value does not run
            // DatePickerActual_DateSelected and fetch a second time.
            datePickerActual.Date = dateToUse;
            datePickerActual.DateSelected += DatePickerActual_DateSelected;

            var calendarIcon = new SvgCachedImage { StyleId = "CalendarIcon", Aspect = Aspect.AspectFit, HeightRequest = 32 };
            calendarIcon.SetOnAppTheme<ImageSource>(SvgCachedImage.SourceProperty, "CalendarWhite.svg", "dark_CalendarWhite.svg");

            var imageTapGestureCalendar = new TapGestureRecognizer();
            // The picker itself is invisible; focusing it is what brings up the date selection.
            imageTapGestureCalendar.Tapped += (Sender, e) =>
            {
                datePickerActual.Focus();
            };
            calendarIcon.GestureRecognizers.Add(imageTapGestureCalendar);
            barLayout.Children.Add(datePickerActual);
            barLayout.Children.Add(calendarIcon);
            Bar.Content = barLayout;
            Bar.BindingContext = this;

            calendarDate = dateToUse;

            IsTablet = Device.Idiom == TargetIdiom.Tablet;
            GetMonthlySchedule();
            // GetMonthlySchedule returns at its first await, so Initilialize runs before the
            // monthly data arrives.
            Initilialize();
            // Day colours are fixed when the calendar is built, so a theme change rebuilds the
            // month by fetching it again. OnParentSet attaches the handler to Application.Current
            // only while this page has a parent.
        }

        private void OnRequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            GetMonthlySchedule();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Removing first keeps at most one subscription when the parent is set more than once;
            // removing a handler that was never added does nothing.
            Application.Current.RequestedThemeChanged -= OnRequestedThemeChanged;
            if (Parent != null)
            {
                Application.Current.RequestedThemeChanged += OnRequestedThemeChanged;
            }
        }

        private void DatePickerActual_DateSelected(object sender, DateChangedEventArgs e)
        {
            // Both modes recompute their range from calendarDate. Only the month branch also
            // updates MonthName, so the week view leaves it as it is.
            calendarDate = e.NewDate;

            if (IsWeekView)
            {
                GetWeeklySchedule();
            }
            else
            {
                GetMonthlySchedule();
                GetCurrentMonthName();
            }
        }

        private void Initilialize()
        {
            AcknowledgeButton.Text = LanguageStrings.ESS_Acknowledge;
            EmployeeActivityData = new List<ESSEmployeeActivity>();
            // Month view is the starting mode, matching IsMonthView as set in the constructor.
            ScheduleMonthView.IsVisible = true;
            ScheduleWeekView.IsVisible = false;

            monthlyShiftData = new List<ShiftData>();
            SetCurrentFiscalWeekFromCalendar();
            GetCurrentMonthName();
            SetDayName();
        }

        private void ChangeView_Clicked(object sender, EventArgs e)
        {
            // Each branch sets both flags, both view visibilities and the label together, then
            // loads data for the new mode.
            if (IsWeekView)
            {
                IsMonthView = true;
                IsWeekView = false;
                ScheduleWeekView.IsVisible = false;
                ScheduleMonthView.IsVisible = true;
                ToggleText = LanguageStrings.All_Week;
                GetMonthlySchedule();
            }
            else
            {
                IsMonthView = false;
                IsWeekView = true;
                ScheduleWeekView.IsVisible = true;
                ScheduleMonthView.IsVisible = false;
                ToggleText = LanguageStrings.All_Month;
                GetWeeklySchedule();
            }
        }

        private void GetWeeklySchedule()
        {
            SetCurrentFiscalWeekFromCalendar();
            // The fiscal week itself, as JSON, is the range the weekly request is given. Results
            // come back through GetWeeklyScheduleCompleted rather than as an awaited value.
            string rangeParam = JsonConvert.SerializeObject(CurrentFiscalWeek);
            scheduleManager.GetWeeklySchedule(rangeParam, GetWeeklyScheduleCompleted);
        }

        public void GetWeeklyScheduleCompleted(List<ESSEmployeeActivity> data)
        {
            EmployeeActivityData = data;
            // Recomputed here as well, so the seven days are built from calendarDate as it stands
            // when the data arrives.
            SetCurrentFiscalWeekFromCalendar();
            // Create a list of days for the current week and build ui
            var daysList = new List<WeekViewShift>();
            // Always exactly seven entries starting at WeekStartingDate, which the Day0 to Day6
            // assignments below rely on.
            for (int i = 0; i < 7; i++)
            {
                var date = CurrentFiscalWeek.WeekStartingDate.AddDays(i);
                // The equality test compares full DateTime values, so today is highlighted only
                // when WeekStartingDate has no time part. Other days get a dark or white
                // background depending on the current theme.
                WeekViewShift shift = new WeekViewShift()
                {
                    Date = date.ToString("d"),
                    LocalDate = CurrentFiscalWeek.WeekStartingDate.AddDays(i),
                    HourCount = 0,
                    DoesShiftExists = false,
                    DayName = date.ToString("ddd"),
                    DayNum = date.ToString("dd"),
                    DayBackgroundColor = date == DateTime.Today ? Color.FromHex("#068ACA") : Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#0C0C0C") : Color.White,
                    DayTextColor = date == DateTime.Today ? Color.White : Color.FromHex("#068ACA")
                };

                daysList.Add(shift);
            }

            // GetEmployeeShift turns the activities into shifts with a Date, a Total shown as
            // hours, and Start and End used as minutes after midnight.
            var shifts = GetEmployeeShift(EmployeeActivityData);

            // For each day, calculate the total hours and length of shift
            for (int i = 0; i < daysList.Count; i++)
            {
                for (int j = 0; j < shifts.Count; j++)
                {

                    // A day can match several shifts. Example: shifts of 540-1020 minutes with
                    // Total 8 and 1080-1320 with Total 4, at store A, give HourCount 12,
                    // TotalHours "12" and Shift "9:00 AM-5:00 PM (A), 6:00 PM-10:00 PM (A)" in an
                    // en-US culture.
                    if (daysList[i].LocalDate == shifts[j].Date)
                    {

                        daysList[i].TotalHours = shifts[j].Total.ToString();
                        daysList[i].HourCount = daysList[i].HourCount + shifts[j].Total;

                        // Later matches only extend Shift and TotalHours; ShiftTime, ShiftDuration
                        // and DoesShiftExists are set by the first match.
                        if (daysList[i].DoesShiftExists)
                        {
                            daysList[i].TotalHours = daysList[i].HourCount.ToString();
                            daysList[i].Shift = $"{daysList[i].Shift}, {DateTime.Today.Add(TimeSpan.FromMinutes(shifts[j].Start)).ToString("h:mm tt")}-{DateTime.Today.Add(TimeSpan.FromMinutes(shifts[j].End)).ToString("h:mm tt")} ({shifts[j].StoreCode})";
                        }
                        else
                        {
                            daysList[i].Shift = $"{DateTime.Today.Add(TimeSpan.FromMinutes(shifts[j].Start)).ToString("h:mm tt")}-{DateTime.Today.Add(TimeSpan.FromMinutes(shifts[j].End)).ToString("h:mm tt")} ({shifts[j].StoreCode})";
                            daysList[i].ShiftTime = $"{"• "}{daysList[i].Shift}";
                            daysList[i].ShiftDuration = $"{"• "}{daysList[i].TotalHours} {LanguageStrings.All_Hours}";
                            daysList[i].DoesShiftExists = true;
                        }

                    }
                }
                // This is decided by hours, not by DoesShiftExists. A day whose matched shifts
                // total 0 also shows the no-shift text, while its DoesShiftExists stays true.
                if (daysList[i].HourCount == 0)
                {
                    daysList[i].ShiftTime = $"{"• "}{LanguageStrings.ESS_NoShiftScheduled}";
                    daysList[i].ShiftDuration = $"";
                }
            }


            // Assigning a new list raises WeekViewShiftData's change notification; changing the
            // old list in place would not.
            WeekViewShiftData = daysList;

            ScheduleWeekView.IsVisible = true;
            ScheduleWeekViewTablet.IsVisible = false;

            // Each header is the date in the culture's short date pattern ("d"), in order from
            // WeekStartingDate.
            Day0Header = daysList[0].Date;
            Day0Shift = daysList[0].Shift;

            Day1Header = daysList[1].Date;
            Day1Shift = daysList[1].Shift;

            Day2Header = daysList[2].Date;
            Day2Shift = daysList[2].Shift;

            Day3Header = daysList[3].Date;
            Day3Shift = daysList[3].Shift;

            Day4Header = daysList[4].Date;
            Day4Shift = daysList[4].Shift;

            Day5Header = daysList[5].Date;
            Day5Shift = daysList[5].Shift;

            Day6Header = daysList[6].Date;
            Day6Shift = daysList[6].Shift;

        }

        /// <summary>
        /// The method is async void, so callers such as Refresh and the theme handler cannot await
        /// it and carry on before the calendar is rebuilt.
        /// </summary>
        public async void GetMonthlySchedule()
        {
            SetCurrentFiscalWeekFromCalendar();

            // The request range is the picker's date, not calendarDate. It is formatted as a local
            // timestamp with no offset and then JSON-encoded, which wraps it in quotes.
            string rangeParam = JsonConvert.SerializeObject(datePickerActual.Date.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));

            List<ESSEmployeeActivity> data = new List<ESSEmployeeActivity>();
            try
            {
                data = await scheduleManager.GetMonthlySchedule(rangeParam);
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }
            if (data != null)
            {
                monthlyShiftData = GetEmployeeShift(data);
                SetupMonthCalendar(monthlyShiftData);
            }
        }

        private void GetCurrentMonthName()
        {
            // Full month name in the current culture, for example March for any day of the third
            // month.
            MonthName = calendarDate.Date.ToString("MMMM");
        }

        private void PreviousMonthClicked(object sender, System.EventArgs e)
        {
            // AddMonths clamps to the last valid day, so the 31st moved into a 30-day month
            // becomes the 30th. The next line discards the day anyway.
            calendarDate = calendarDate.Date.AddMonths(-1);
            var firstOfMonth = new DateTime(calendarDate.Year, calendarDate.Month, 1);
            // Setting the picker Date inside Refresh also raises DateSelected when the value
            // changes. That runs DatePickerActual_DateSelected with the same first-of-month date.
            Refresh(firstOfMonth);
        }

        public void Refresh(DateTime date)
        {
            // The date must be set before GetMonthlySchedule runs, because that method reads it.
            datePickerActual.Date = date;
            GetCurrentMonthName();
            GetMonthlySchedule();
        }

        private void NextMonthClicked(object sender, System.EventArgs e)
        {
            calendarDate = calendarDate.Date.AddMonths(1);
            var firstOfMonth = new DateTime(calendarDate.Year, calendarDate.Month, 1);
            // Same steps as Refresh, written out inline.
            datePickerActual.Date = firstOfMonth;
            GetCurrentMonthName();
            GetMonthlySchedule();
        }

        private void SetDayName()
        {
            // Rotates the seven labels by the configured first day. With FirstDayOfWeek as 1, Day0
            // is (0 + 1) % 7 = Monday and Day6 is (6 + 1) % 7 = 0, Sunday.
            Day0Name = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)(((int)DayOfWeek.Sunday + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
            Day1Name = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)(((int)DayOfWeek.Monday + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
            Day2Name = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)(((int)DayOfWeek.Tuesday + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
            Day3Name = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)(((int)DayOfWeek.Wednesday + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
            Day4Name = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)(((int)DayOfWeek.Thursday + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
            Day5Name = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)(((int)DayOfWeek.Friday + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
            Day6Name = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)(((int)DayOfWeek.Saturday + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
        }

        private async void DateTapped(DateTime currentDate)
        {
            // Uses exact DateTime equality, so a shift whose Date carries a time part does not
            // match the tapped day.
            var todaysShifts = monthlyShiftData.Where(d => d.Date == currentDate).ToList();

            // Shown modally, unlike WeekDayTapped, which pushes a view through the main page.
            await Navigation.PushModalAsync(new ScheduleDayPage(todaysShifts));
        }

        /// <summary>
        /// A day of the week view opens its shifts in the day view, on this tab's stack.
        /// </summary>
        private void WeekDayTapped(WeekViewShift day)
        {
            // Days with no matched shift do nothing. The shifts are rebuilt from the stored
            // activities rather than kept from the week build.
            if (day.DoesShiftExists)
            {
                var daysShifts = GetEmployeeShift(EmployeeActivityData).Where(d => d.Date == day.LocalDate).ToList();

                App.Singleton.MainPage.PushView(new ScheduleDayView(daysShifts, day.LocalDate));
            }
        }
    }
}
