/*
 * Drives a page where the user picks a date or date range on a month calendar, chooses a request
 * type and either times or units, and submits a time-off request. Construction loads hours-bank
 * types and balances, OnAppearing draws the calendar, and each tapped day updates
 * firstDate/secondDate. That rebuilds the per-day list in ReCalculateDays, and ReCalculateBalances
 * then prices it with running balances. Property setters raise notifications that the
 * OnPropertyChanged override turns into further recalculation, with updatingBalances and
 * updatingMultiDay suppressing re-entry. Sending checks times, blackout days, the lock period and
 * negative balances before TimeOffRequestManager checks for overlaps and posts the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using ESS.services.Classes;

using ESSMobile.Classes;
using ESSMobile.Components.TimeOffRequests.Classes;
using ESSMobile.Managers;

using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using TimeOffRequestDay = ESSMobile.Components.TimeOffRequests.Classes.TimeOffRequestDay;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateTimeOffRequestPage : ContentPage
    {
        #region Variables

        /// <summary>
        /// First day of the displayed month: on the 17th, AddDays(-16) lands on the 1st. Cells
        /// whose month differs from it are drawn grey.
        /// </summary>
        private DateTime currentMonth = DateTime.Today.Date.AddDays(-(DateTime.Today.Day - 1));
        private List<StringNumber> requestTypes;
        private StringNumber selectedRequestType;
        private bool allDay;
        private TimeSpan startTime;
        private TimeSpan endTime;
        private bool timePickerEnabled;
        private List<FullBalanceItem> balanceItems;
        private List<TimeOffRequestDay> timeOffRequestDays;
        private List<StringNumber> units;
        private StringNumber selectedUnit;

        private DateTime minDate;

        /// <summary>
        /// Set while ReCalculateBalances assigns its own result, so the TimeOffRequestDays
        /// notification doesn't start another recalculation.
        /// </summary>
        private bool updatingBalances;
        /// <summary>
        /// Set while IsMultiDay forces AllDay or SelectedUnit, so the SelectedUnit and
        /// TimeOffRequestDays branches of OnPropertyChanged skip recalculating balances.
        /// </summary>
        private bool updatingMultiDay;

        private bool unitSelectorEnabled;

        private string monthName;

        /// <summary>
        /// Minutes since midnight sent with the request; an end of 1440 stands for the end of the
        /// day.
        /// </summary>
        private double selectedStartTime;
        private double selectedEndTime;
        /// <summary>
        /// One request type per requested day, in date order, built just before sending.
        /// </summary>
        private List<byte> selectedDayRequestTypes;
        private int selectedUnitsType;

        /// <summary>
        /// Cells of the drawn month, kept so DateSelected can repaint the selection without
        /// rebuilding the calendar.
        /// </summary>
        private List<CalendarDayCell> dayCells;
        private DateTime firstDate;
        /// <summary>
        /// Null means only firstDate is picked; otherwise the range runs from firstDate through
        /// secondDate inclusive.
        /// </summary>
        private DateTime? secondDate;
        private string fromDateString;
        private string toDateString;

        private double listHeight;
        #endregion

        #region Properties
        public List<StringNumber> RequestTypes
        {
            get { return requestTypes; }
            set { requestTypes = value; OnPropertyChanged("RequestTypes"); }
        }
        public StringNumber SelectedRequestType
        {
            get { return selectedRequestType; }
            // IsUnitRequest is raised too because it depends on the type; OnPropertyChanged then
            // retypes the days and re-evaluates IsMultiDay.
            set { selectedRequestType = value; OnPropertyChanged("SelectedRequestType"); OnPropertyChanged("IsUnitRequest"); }
        }
        public bool AllDay
        {
            get { return allDay; }
            set { allDay = value; OnPropertyChanged("AllDay"); }
        }
        public TimeSpan StartTime
        {
            get { return startTime; }
            set { startTime = value; OnPropertyChanged("StartTime"); }
        }
        public TimeSpan EndTime
        {
            get { return endTime; }
            set { endTime = value; OnPropertyChanged("EndTime"); }
        }
        public bool TimePickerEnabled
        {
            get { return timePickerEnabled; }
            set { timePickerEnabled = value; OnPropertyChanged("TimePickerEnabled"); }
        }
        public List<FullBalanceItem> BalanceItems
        {
            get { return balanceItems; }
            set { balanceItems = value; OnPropertyChanged("BalanceItems"); }
        }
        public List<TimeOffRequestDay> TimeOffRequestDays
        {
            get { return timeOffRequestDays; }
            set { timeOffRequestDays = value; OnPropertyChanged("TimeOffRequestDays"); }
        }

        public List<StringNumber> Units
        {
            get { return units; }
            set { units = value; OnPropertyChanged("Units"); }
        }

        public StringNumber SelectedUnit
        {
            get { return selectedUnit; }
            set { selectedUnit = value; OnPropertyChanged("SelectedUnit"); }
        }

        /// <summary>
        /// Unit mode needs the system option and a type other than 0 (the unpaid entry built in
        /// InitializeVariables) and 4; such requests use AM/PM/full-day units instead of times.
        /// </summary>
        public bool IsUnitRequest
        {
            get { return SelectedRequestType != null && (App.Singleton.SystemOptions.TimeOffRequestInUnits && SelectedRequestType.Value != 0 && SelectedRequestType.Value != 4); }
        }

        public bool UnitSelectorEnabled
        {
            get { return unitSelectorEnabled; }
            set { unitSelectorEnabled = value; OnPropertyChanged("UnitSelectorEnabled"); }
        }

        /// <summary>
        /// A getter with side effects, run by the binding whenever IsMultiDay is raised. It forces
        /// AllDay off for a single day and on for a real range of type 0 or 4, which is the only
        /// case returning true. Otherwise it enables the unit selector only for a one-day unit
        /// request and resets the unit to full day in every other case.
        /// </summary>
        public bool IsMultiDay
        {
            get
            {
                if (secondDate == null)
                {
                    updatingMultiDay = true;
                    AllDay = false;
                    updatingMultiDay = false;

                    return false;
                }

                if(SelectedRequestType != null)
                {
                    if(SelectedRequestType.Value == 0 || SelectedRequestType.Value == 4)
                    {
                        // Tapping the same day twice leaves secondDate equal to firstDate, which
                        // counts as single-day here.
                        if(firstDate != secondDate.Value.Date)
                        {
                            updatingMultiDay = true;
                            AllDay = true;
                            updatingMultiDay = false;

                            return true;
                        }
                    }
                }

                if(App.Singleton.SystemOptions.TimeOffRequestInUnits && TimeOffRequestDays != null && TimeOffRequestDays.Count == 1)
                {
                    UnitSelectorEnabled = true;
                }
                else
                {
                    updatingMultiDay = true;
                    // Units[2] is the full-day entry (Value 3) from SetupUnits; the guard keeps
                    // this reset from recalculating balances.
                    SelectedUnit = Units[2];
                    updatingMultiDay = false;
                    UnitSelectorEnabled = false;
                }

                return false;
            }
        }

        public string Notes { get; set; }

        public string FromTo
        {
            get { return LanguageStrings.ESS_Start + " - " + LanguageStrings.ESS_End; }
        }

        public bool IsTablet { get; set; }

        public string MonthName
        {
            get { return monthName; }
            set { monthName = value; OnPropertyChanged("MonthName"); }
        }

        public string FromDateString
        {
            get { return fromDateString; }
            set { fromDateString = value; OnPropertyChanged("FromDateString"); }
        }

        public string ToDateString
        {
            get { return toDateString; }
            set { toDateString = value; OnPropertyChanged("ToDateString"); }
        }

        public double ListHeight
        {
            get { return listHeight; }
            set { listHeight = value; OnPropertyChanged("ListHeight"); }
        }

        public Fenbero.services.Classes.LanguageStrings LanguageStrings
        {
            get { return App.Singleton.LanguageStrings; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeVariables is async void, so it returns at its first await and the service
        /// calls finish after the constructor has set BindingContext.
        /// </summary>
        public CreateTimeOffRequestPage()
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);

            InitializeVariables();
            BindingContext = this;

            selectedStartTime = 0;
            selectedEndTime = 0;
            selectedDayRequestTypes = null;
            selectedUnitsType = 0;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// The calendar is rebuilt on every appearance, then IsMultiDay is raised so its forced
        /// AllDay and unit values match the current selection.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            CreateCalendar();

            OnPropertyChanged("IsMultiDay");
        }
        #endregion

        #region Calendar
        /// <summary>
        /// Rebuilds TimeOffCalendar from scratch: a weekday header starting at the configured first
        /// day of the week, then rows of seven cells. The rows begin with trailing days of the
        /// previous month and end with leading days of the next, and every cell is recorded in
        /// dayCells.
        /// </summary>
        private void CreateCalendar()
        {
            dayCells = new List<CalendarDayCell>();

            StackLayout row = new StackLayout { Margin = 0, Padding = 0, Orientation = StackOrientation.Horizontal };

            MonthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(currentMonth.Month);
            DateTime date = currentMonth;

            TimeOffCalendar.Children.Clear();

            byte day = (byte)App.Singleton.SystemOptions.FirstDayOfWeek;

            StackLayout weekDays = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

            for (int i = 0; i < 7; i++)
            {
                // Labels rotate from the first day of the week: with FirstDayOfWeek 1 they start
                // at Monday's name, each cut to three upper-case letters.
                weekDays.Children.Add(new Label { Text = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName((DayOfWeek)((day + i) % 7)).Substring(0, 3).ToUpper(), TextColor = Color.Gray, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center });
            }

            TimeOffCalendar.Children.Add(weekDays);

            //Fill days before start of month
            int daysBefore = (7 + (byte)date.DayOfWeek - day) % 7;

            // daysBefore counts prior-month cells: with FirstDayOfWeek 1 and a month starting on
            // Wednesday (3), (7 + 3 - 1) % 7 = 2. Incrementing day here shortens the first month
            // row by the same count.
            while (daysBefore > 0)
            {
                //Let's do this so we don't have to change all checks for month of the days shown
                DateTime currentPriorMonthDate = date.AddDays(-daysBefore);
                CalendarDayCell dayView = GetDayView(currentPriorMonthDate.Date);

                dayCells.Add(dayView);
                row.Children.Add(dayView);

                // Prior-month cells inside the saved range are reselected so the selection
                // survives a redraw.
                if ((secondDate != null && currentPriorMonthDate >= firstDate && currentPriorMonthDate < secondDate.Value) || firstDate == currentPriorMonthDate)
                {
                    dayView.SetSelected(true);
                }

                daysBefore--;
                day++;
            }

            //Fill rest of days in month
            while (date.Month == currentMonth.Month)
            {
                // i runs from day up to 7 + FirstDayOfWeek. Continuing the example, day is 3, so
                // the first row gets 5 month days after its 2 prior-month cells, and later rows
                // start again at FirstDayOfWeek and get 7. The month test only runs between rows,
                // so the last row fills up with next-month days.
                for (int i = day; i < 7 + (byte)App.Singleton.SystemOptions.FirstDayOfWeek; i++)
                {
                    byte dayOfWeek = (byte)(((byte)App.Singleton.SystemOptions.FirstDayOfWeek + i) % 7);

                    CalendarDayCell dayView = GetDayView(date);

                    if (date == firstDate)
                    {
                        dayView.SetSelected(true);
                    }

                    // Days after firstDate up to secondDate are reselected when the calendar is
                    // redrawn.
                    if (secondDate != null && date > firstDate && date <= secondDate.Value)
                    {
                        dayView.SetSelected(true);
                    }

                    row.Children.Add(dayView);
                    dayCells.Add(dayView);

                    date = date.AddDays(1);
                }

                day = (byte)App.Singleton.SystemOptions.FirstDayOfWeek;

                TimeOffCalendar.Children.Add(row);
                row = new StackLayout { Margin = 0, Padding = 0, Orientation = StackOrientation.Horizontal };
            }
        }

        /// <summary>
        /// Days before minDate or on a blackout date are disabled. Cells are square, each a seventh
        /// of the wrapper width, and every cell reports taps to DateSelected.
        /// </summary>
        private CalendarDayCell GetDayView(DateTime date)
        {
            bool disabled = false;

            if(date < minDate || IsBlackOutDay(date))
            {
                disabled = true;
            }

            CalendarDayCell dayView = new CalendarDayCell(date, date.Month == currentMonth.Month ? Color.Black : Color.FromHex("#A4A6A7"), disabled)
            {
                WidthRequest = CalendarWrapper.Width / 7,
                HeightRequest = CalendarWrapper.Width / 7
            };

            dayView.DateClicked += DateSelected;

            return dayView;
        }

        /// <summary>
        /// Two-tap range selection. With no secondDate the tap closes a range from firstDate; with
        /// a range already set, the tap starts a new single-day selection. Dates, balances, the day
        /// list and the bound flags are refreshed afterwards.
        /// </summary>
        private async void DateSelected(DateClickedEventArgs e)
        {
            bool shouldUpdateBalances = false;

            if (secondDate == null)
            {
                secondDate = e.Date;

                // A tap before firstDate becomes the new start: with firstDate the 10th and a tap
                // on the 7th, the range becomes the 7th to the 10th. Balances are refetched
                // because they are requested as of firstDate.
                if (secondDate.Value < firstDate)
                {
                    secondDate = firstDate;
                    firstDate = e.Date;

                    shouldUpdateBalances = true;
                }

                foreach (CalendarDayCell cell in dayCells)
                {
                    if (cell.Date >= firstDate && cell.Date <= secondDate.Value)
                    {
                        cell.SetSelected(true);
                    }
                }
            }
            else
            {
                // The old range is dropped, only the tapped cell stays selected, and the day list
                // is cleared before it is rebuilt below.
                firstDate = e.Date;
                secondDate = null;

                foreach (CalendarDayCell cell in dayCells)
                {
                    if (cell.Date == e.Date)
                    {
                        cell.SetSelected(true);
                    }
                    else
                    {
                        cell.SetSelected(false);
                    }
                }

                shouldUpdateBalances = true;

                TimeOffRequestDays = null;
            }

            FromDateString = firstDate.ToString("d");

            if(secondDate != null)
            {
                ToDateString = secondDate.Value.ToString("d");
            }
            else
            {
                ToDateString = "";
            }

            // Balances are awaited before ReCalculateDays so the new list is priced against
            // balances for the new start date.
            if (shouldUpdateBalances)
            {
                await GetBalances();
            }

            ReCalculateDays();

            // Raising IsMultiDay makes the binding run its getter, which may force AllDay or the
            // unit.
            OnPropertyChanged("IsMultiDay");
            OnPropertyChanged("IsUnitRequest");
        }
        #endregion

        #region Submit
        /// <summary>
        /// Checks run in order: times, blackout days, fiscal week, lock period, negative balances.
        /// The first failure shows an alert and stops. The server is then asked whether the range
        /// overlaps existing requests before the request is sent.
        /// </summary>
        private async void SendButton_Clicked(object sender, EventArgs e)
        {
            long storeID = App.Singleton.Employee.StoreID;
            bool allDay = AllDay; 
            selectedStartTime = StartTime.TotalMinutes;
            // An end of 00:00 means midnight at the end of the day, so 0 becomes 1440 and 09:00 to
            // 00:00 passes the start-before-end check.
            selectedEndTime = EndTime.TotalMinutes == 0 ? 24 * 60 : EndTime.TotalMinutes;

            // Unit requests cover the whole day in minutes; the chosen unit goes separately as
            // selectedUnitsType.
            if(IsUnitRequest)
            {
                selectedStartTime = 0;
                selectedEndTime = 24 * 60;
            }

            string notes = Notes; 

            if (!AllDay)
            {
                if (selectedStartTime >= selectedEndTime)
                {
                    HelperMethods.DisplayAlert(LanguageStrings.ESS_Request, LanguageStrings.ESS_StartMustBeBeforeEnd);
                    return;
                }
            }
            else
            {
                selectedStartTime = 0;
                selectedEndTime = 24 * 60;
            }

            if(ContainsBlackoutPeriod())
            {
                HelperMethods.DisplayAlert(LanguageStrings.ESS_Request, LanguageStrings.ESS_RequestContainsBlackoutDates);
                return;
            }

            FiscalWeek week = HelperMethods.GetFiscalWeekFromDate(firstDate);

            if (week == null)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.StoreHours_TimeOffNotAllowed);
                return;
            }


            // Requests close once today reaches the week's start minus the lock days: a week
            // starting on the 20th with 7 lock days is refused from the 13th on.
            DateTime daysToCheck = week.WeekStartingDate.AddDays(-App.Singleton.SystemOptions.TimeOffRequestLockDays);

            if (DateTime.Today >= daysToCheck)
            {
                HelperMethods.DisplayAlert(LanguageStrings.ESS_Request, String.Format(LanguageStrings.ESS_YouCannotRequestTimeOffForThatWeek, App.Singleton.SystemOptions.TimeOffRequestLockDays));
                return;
            }

            selectedUnitsType = 0;

            if(IsUnitRequest)
            {
                selectedUnitsType = SelectedUnit.Value;
            }

            selectedDayRequestTypes = new List<byte>();

            // A negative running balance blocks the request only for a non-zero type whose
            // hours-bank field forbids negative balances; a type with no matching field is not
            // blocked.
            foreach (TimeOffRequestDay day in TimeOffRequestDays)
            {
                if(day.BalanceTotal < 0 && day.RequestType != 0)
                {
                    HoursBankField field = App.Singleton.HoursBankFields.FirstOrDefault(x => x.Type == day.RequestType);

                    if(field != null)
                    {
                        if(!field.AllowNegativeBalances)
                        {
                            HelperMethods.DisplayAlert(LanguageStrings.ESS_Request, String.Format(LanguageStrings.ESS_NegativeBalance, field.Name));
                            return;
                        }
                    }
                }

                selectedDayRequestTypes.Add(day.RequestType);
            }

            try
            {
                // A single-day selection sends firstDate as both ends of the range.
                if (await TimeOffRequestManager.Instance.CheckTimeOffRequest(firstDate, secondDate == null ? firstDate : secondDate.Value))
                {
                    await TimeOffRequestManager.Instance.SendTimeOffRequest(firstDate, secondDate == null ? firstDate : secondDate.Value,
                        selectedStartTime, selectedEndTime,
                        Notes, selectedDayRequestTypes, selectedUnitsType);

                    HelperMethods.DisplayAlert(LanguageStrings.ESS_Request, LanguageStrings.ESS_TimeOffRequestSent);
                }
                else
                {
                    HelperMethods.DisplayAlert(LanguageStrings.ESS_Request, LanguageStrings.ESS_YouHaveExistingTimeOffRequests);
                }
            }
            catch (BadSessionException ex)
            {
                // Only BadSessionException is handled here; it goes to the shared session handler.
                HelperMethods.HandleBadSession(ex);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Matches by text: the date formatted as yyyy-MM-dd is compared with each
        /// BlackoutPeriod.Date string. A null list means no blackout days.
        /// </summary>
        private bool IsBlackOutDay(DateTime date)
        {
            bool isBlackOutDay = false;

            if(App.Singleton.BlackoutPeriods != null)
            {
                foreach (BlackoutPeriod blackoutPeriod in App.Singleton.BlackoutPeriods)
                {
                    if (date.ToString("yyyy-MM-dd") == blackoutPeriod.Date)
                    {
                        isBlackOutDay = true;
                    }
                }
            }

            return isBlackOutDay;
        }

        /// <summary>
        /// Walks every day from firstDate to the end of the range inclusive and returns on the
        /// first blackout match.
        /// </summary>
        private bool ContainsBlackoutPeriod()
        {
            if(App.Singleton.BlackoutPeriods != null)
            {
                for(DateTime date = firstDate; date <= (secondDate == null ? firstDate : secondDate.Value); date = date.AddDays(1))
                {
                    foreach (BlackoutPeriod blackoutPeriod in App.Singleton.BlackoutPeriods)
                    {
                        if (date.ToString("yyyy-MM-dd") == blackoutPeriod.Date)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the earliest requestable date and the defaults, then loads hours-bank fields,
        /// balances and the day list behind a busy indicator. minDate is today plus the lock days,
        /// moved to the day after its fiscal week ends unless it already starts that week. For
        /// example, 7 lock days on the 1st gives the 8th, and if that week runs from the 7th to the
        /// 13th, minDate becomes the 14th.
        /// </summary>
        private async void InitializeVariables()
        {
            Title = LanguageStrings.ESS_Request;
            minDate = DateTime.Now.Date.AddDays(App.Singleton.SystemOptions.TimeOffRequestLockDays);

            FiscalWeek maxDateWeek = App.Singleton.GetFiscalWeekFromDate(minDate);

            if(maxDateWeek.WeekStartingDate.Date != minDate.Date)
            {
                minDate = maxDateWeek.WeekEndingDate.AddDays(1);
            }

            firstDate = minDate;
            FromDateString = firstDate.ToString("d");

            StartTime = TimeSpan.FromMinutes(0);
            EndTime = TimeSpan.FromMinutes(0);

            TimeOffRequestDays = new List<TimeOffRequestDay>();

            IsTablet = Device.Idiom == TargetIdiom.Tablet;

            SetupUnits();

            HelperMethods.ShowBusyIndicator();

            List<HoursBankField> fields = null;

            try
            {
                fields = await TimeOffRequestManager.Instance.GetHoursBankFields();
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }

            if (fields != null)
            {
                List<StringNumber> rt = new List<StringNumber>();

                // Unpaid time with value 0 is added first, so it is the default selection below.
                // The finished list is also stored on App.Singleton.HoursBankFieldsKeyValues.
                rt.Add(new StringNumber { Name = LanguageStrings.ESS_UnpaidTime, Value = 0 });

                foreach (HoursBankField field in fields)
                {
                    rt.Add(new StringNumber { Name = field.Name, Value = field.Type });
                }

                RequestTypes = rt;
                App.Singleton.HoursBankFieldsKeyValues = rt;

                if (RequestTypes.Count > 0)
                {
                    // Assigning the type goes through OnPropertyChanged, which retypes any
                    // existing days and re-evaluates the bound flags.
                    SelectedRequestType = RequestTypes[0];
                }
                else
                {
                    RequestTypePicker.IsEnabled = false;
                }
            }

            // Balances are loaded before GetDataComplete builds the day list, so the list is
            // priced straight away.
            await GetBalances();
            GetDataComplete();

            DaysList.HeightRequest = 100;

            HelperMethods.HideBusyIndicator();
        }

        /// <summary>
        /// Fetches balances as of firstDate and pairs each with its hours-bank caption. After a bad
        /// session it returns early and BalanceItems keeps its old value. OnPropertyChanged has no
        /// BalanceItems branch, so callers rebuild the day list themselves afterwards.
        /// </summary>
        private async Task GetBalances()
        {
            List<BalanceItem> balances = new List<BalanceItem>();

            try
            {
                balances = await TimeOffRequestManager.Instance.GetBalances(firstDate.ToString("yyyy-MM-dd"));
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }

            List<FullBalanceItem> items = new List<FullBalanceItem>();

            foreach (BalanceItem balanceItem in balances)
            {
                items.Add(new FullBalanceItem { BalanceType = balanceItem.BalanceType, Caption = App.Singleton.GetHoursBankCaption(balanceItem.BalanceType), Entitlement = balanceItem.Entitlement, Scheduled = balanceItem.Scheduled, Taken = balanceItem.Taken });
            }

            BalanceItems = items;
        }

        /// <summary>
        /// Unit values are 1 for AM, 2 for PM and 3 for full day. Full day is the default, and
        /// IsMultiDay's Units[2] depends on this order.
        /// </summary>
        private void SetupUnits()
        {
            StringNumber am = new StringNumber { Name = LanguageStrings.ESS_AM, Value = 1 };
            StringNumber pm = new StringNumber { Name = LanguageStrings.ESS_PM, Value = 2 };
            StringNumber fullDay = new StringNumber { Name = LanguageStrings.ESS_FullDay, Value = 3 };

            Units = new List<StringNumber>
            {
                am, pm, fullDay
            };

            SelectedUnit = Units[2];
        }

        private void GetDataComplete()
        {
            ReCalculateDays();
        }

        /// <summary>
        /// Turns property changes into cascading updates: AllDay toggles the time pickers, the
        /// request type retypes every day, and times refresh the days. A changed unit or day list
        /// recalculates balances unless a guard flag is set.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "AllDay")
            {
                TimePickerEnabled = !AllDay;
                ChangeAllStartAndEndTimes();
            }
            else if (propertyName == "SelectedRequestType")
            {
                ChangeAllDaysRequestTypes();
                OnPropertyChanged("IsUnitRequest");
                OnPropertyChanged("IsMultiDay");
            }
            else if (propertyName == "StartTime" || propertyName == "EndTime")
            {
                OnPropertyChanged("IsUnitRequest");
                ChangeAllStartAndEndTimes();
            }
            else if(propertyName == "SelectedUnit")
            {
                if (!updatingMultiDay)
                {
                    ReCalculateBalances();
                }
            }
            else if (propertyName == "TimeOffRequestDays")
            {
                // Skipped while ReCalculateBalances stores its own result, which would otherwise
                // recurse without end.
                if (!updatingBalances && !updatingMultiDay)
                {
                    ReCalculateBalances();
                }
            }
        }

        /// <summary>
        /// Clears the selection at once so rows act only as a display.
        /// </summary>
        private void TimeOffRequestDayRowSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                ((Xamarin.Forms.ListView)sender).SelectedItem = null;
            }
        }

        /// <summary>
        /// Builds one entry per day in the range: the 3rd to the 5th gives 3 days. Times of -1 mark
        /// whole-day or unit days. Nothing is built without a request type, and the list height is
        /// 100 per row, or 0 when the list is null.
        /// </summary>
        public void ReCalculateDays()
        {
            if (SelectedRequestType != null)
            {
                double days = ((secondDate == null ? firstDate : secondDate.Value) - firstDate).TotalDays;
                days += 1;

                List<TimeOffRequestDay> timeOffRequestDays = new List<TimeOffRequestDay>();

                for (int i = 0; i < days; i++)
                {
                    TimeOffRequestDay day = new TimeOffRequestDay()
                    {
                        Date = firstDate.AddDays(i),
                        StartTime = AllDay || IsUnitRequest ? (short)-1 : (short)StartTime.TotalMinutes,
                        EndTime = AllDay || IsUnitRequest ? (short)-1 : (short)EndTime.TotalMinutes,
                        RequestType = (byte)SelectedRequestType.Value
                    };

                    timeOffRequestDays.Add(day);
                }

                TimeOffRequestDays = timeOffRequestDays;
            }

            DaysList.HeightRequest = 100 * (TimeOffRequestDays?.Count ?? 0);
        }

        /// <summary>
        /// Works on a JSON deep copy, so the assignment at the end is a new list that the bound
        /// view refreshes from. Each type keeps a running balance that starts at its bank balance
        /// and drops day by day in date order. If GetTime gave 240 for each of two days against
        /// 480, the rows would show 240 and then 0.
        /// </summary>
        public void ReCalculateBalances()
        {
            if (TimeOffRequestDays != null)
            {
                if (TimeOffRequestDays.Count > 0)
                {
                    List<TimeOffRequestDay> newDays = JsonConvert.DeserializeObject<List<TimeOffRequestDay>>(JsonConvert.SerializeObject(TimeOffRequestDays));

                    Dictionary<int, double> balances = new Dictionary<int, double>();

                    foreach (StringNumber requestType in RequestTypes)
                    {
                        // Dictionary.Add throws on a duplicate key, so RequestTypes values must be
                        // unique. Every day's type must also be in that list for the lookups
                        // below.
                        balances.Add(requestType.Value, GetBankBalance(requestType.Value));
                    }

                    for (int i = 0; i < newDays.Count; i++)
                    {
                        if (newDays[i].RequestType > 0)
                        {
                            // AM or PM units deduct a half-day amount instead of the type's own
                            // amount.
                            if (IsUnitRequest && SelectedUnit.Value != 3)
                            {
                                balances[newDays[i].RequestType] -= newDays[i].GetTime(BankTypes.HalfDay, IsUnitRequest);
                            }
                            else
                            {
                                balances[newDays[i].RequestType] -= newDays[i].GetTime((BankTypes)newDays[i].RequestType, IsUnitRequest);
                            }

                            newDays[i].BalanceTotal = balances[newDays[i].RequestType];

                            // For type 1 with daily vacation and App.Singleton.Version at least
                            // 3.1, the raw number is shown; other types are formatted from
                            // minutes.
                            if (App.Singleton.Version >= 3.1f && App.Singleton.SystemOptions.VacationType == VacationTypes.Daily && newDays[i].RequestType == 1)
                            {
                                newDays[i].Balance = newDays[i].BalanceTotal.ToString();
                            }
                            else
                            {
                                newDays[i].Balance = HelperMethods.TotalMinutesToString(balances[newDays[i].RequestType]);
                            }
                        }
                        else
                        {
                            newDays[i].BalanceTotal = 0;

                            if (App.Singleton.Version >= 3.1f && App.Singleton.SystemOptions.VacationType == VacationTypes.Daily && newDays[i].RequestType == 1)
                            {
                                newDays[i].Balance = newDays[i].BalanceTotal.ToString();
                            }
                            else
                            {
                                newDays[i].Balance = HelperMethods.TotalMinutesToString(0);
                            }
                        }

                        // Whole-day and unit days are stored here with times of 0, whereas
                        // ReCalculateDays uses -1.
                        newDays[i].StartTime = AllDay || IsUnitRequest ? (short)0 : (short)StartTime.TotalMinutes;
                        newDays[i].EndTime = AllDay || IsUnitRequest ? (short)0 : (short)EndTime.TotalMinutes;
                    }

                    // The guard stops the assignment's notification from calling this method
                    // again.
                    updatingBalances = true;
                    TimeOffRequestDays = newDays;
                    updatingBalances = false;
                }
            }
        }

        /// <summary>
        /// Returns the BankBalance of the last item whose BalanceType matches, or 0 when nothing
        /// matches or BalanceItems is null.
        /// </summary>
        private double GetBankBalance(int type)
        {
            double balance = 0;

            if (BalanceItems != null)
            {
                foreach (FullBalanceItem balance2 in BalanceItems)
                {
                    if (balance2.BalanceType == type)
                    {
                        balance = balance2.BankBalance;
                    }
                }
            }

            return balance;
        }

        /// <summary>
        /// Copies the days and gives every one the selected type and the current times. The
        /// assignment reaches OnPropertyChanged, which then recalculates balances.
        /// </summary>
        private void ChangeAllDaysRequestTypes()
        {
            if (TimeOffRequestDays != null)
            {
                if (TimeOffRequestDays.Count > 0)
                {
                    List<TimeOffRequestDay> newDays = JsonConvert.DeserializeObject<List<TimeOffRequestDay>>(JsonConvert.SerializeObject(TimeOffRequestDays));

                    foreach (TimeOffRequestDay day in newDays)
                    {
                        day.StartTime = AllDay || IsUnitRequest ? (short)0 : (short)StartTime.TotalMinutes;
                        day.EndTime = AllDay || IsUnitRequest ? (short)0 : (short)EndTime.TotalMinutes;
                        day.RequestType = (byte)SelectedRequestType.Value;
                    }

                    TimeOffRequestDays = newDays;
                }
            }
        }
        #endregion
    }
}
