/*
 * Shows a modal month calendar around a given date and lists the appointment descriptions for the
 * chosen day. It reports the picked date back through AppointmentClicked before closing. The
 * constructor fixes a twelve-month window and the first events. OnAppearing and OnDisappearing
 * attach and detach the date-change handler, and also the device calendar change handler when an
 * Exchange token is stored. Device calendar changes are throttled, reloaded and handed to
 * CalendarSyncHelper to sync to the API.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace ESSMobile.Common.Views
{
    public partial class CalendarPage : ContentPage
    {
        public event EventHandler<CalEventArgs> AppointmentClicked;
        private readonly DateTime calDate;
        private readonly string title;
        private readonly bool allowLaunchPersonalCalendar;

        /// <summary>
        /// The selectable range spans six months either side of calDate, so a March date allows
        /// September of the previous year through September of the next. Current_EventsChanged
        /// reloads device events over the same window.
        /// </summary>
        public CalendarPage(DateTime calDate, List<CalEvent> eventList, string calendarTitle, bool allowLaunchPersonalCalendar)
        {
            InitializeComponent();
            //this fixes iPhoneX year/month picker bug
            if (Device.RuntimePlatform == Device.iOS)
            {
                On<iOS>().SetUseSafeArea(true);
            }
            this.calDate = calDate;
            this.title = calendarTitle;

            calendar.MinDate = calDate.AddMonths(-6).Date;
            calendar.MaxDate = calDate.AddMonths(6).Date;
            calendar.Date = calDate;
            this.DisplayDate();
            calendar.Events = eventList;
            this.allowLaunchPersonalCalendar = allowLaunchPersonalCalendar;
            if (!string.IsNullOrEmpty(calendarTitle) && !string.IsNullOrEmpty(Settings.ExchangeAuthToken))
            {
                DependencyService.Get<ICalendarHelper>().ShowExchangeSyncButton();
            }
            // Starts with the placeholder entry so the list is not blank before the first date
            // change fills it.
            calendar.Appointments = new List<string>()
            {
                App.Singleton.LanguageStrings.No_Appointments
            };
        }

        private void DisplayDate()
        {
            if (!string.IsNullOrEmpty(title))
            {
                DisplayTitle.Text = title;
            }
            else
            {
                DisplayTitle.Text = calDate.ToString("MMMM yyyy");
            }
        }

        /// <summary>
        /// Sends the current date with CancelForm set, so the listener can tell a dismissal from a
        /// selection, then closes the modal.
        /// </summary>
        private void Back_Tapped(object sender, EventArgs e)
        {
            AppointmentClicked?.Invoke(this, new CalEventArgs() { SelectedDate = calendar.Date, CancelForm = true });
            HelperMethods.CurrentSelectedPageClick(this.Navigation);
            this.Navigation.PopModalAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            calendar.OnDateChanged += Calendar_OnDateChanged;
            
            if (!string.IsNullOrEmpty(Settings.ExchangeAuthToken))
            {
                CrossCalendars.Current.EventsChanged += Current_EventsChanged;
            }
        }

        /// <summary>
        /// Replaces the appointment list for the chosen day. A DateTime.MinValue date and a day
        /// with no appointments both yield a single placeholder entry, so the list is never left
        /// empty.
        /// </summary>
        private async void Calendar_OnDateChanged(object sender, DateEventArgs e)
        {
            List<string> appts;
            if (e.Date > DateTime.MinValue)
            {
                appts = await CalendarSyncHelper.GetDayApptDescriptions(e.Date.Date);
                if (appts.Count == 0)
                {
                    appts.Add(App.Singleton.LanguageStrings.No_Appointments);
                }
            }
            else
            {
                appts = new List<string>() { App.Singleton.LanguageStrings.No_Appointments };
            }

            calendar.Appointments = appts;
        }

        private async void Calendar_OnMonthChanged(object sender, DateEventArgs e)
        {
            await CalendarSyncHelper.UpdateApptsForMonth(calendar.DisplayedMonth);
        }

        private void Selected_Tapped(object sender, EventArgs e)
        {
            AppointmentClicked.Invoke(this, new CalEventArgs() { SelectedDate = calendar.Date, CancelForm = false });
            HelperMethods.CurrentSelectedPageClick(this.Navigation);
            this.Navigation.PopModalAsync();
        }

        /// <summary>
        /// Returning true swallows the hardware back button, so the page is left only through the
        /// Back or Selected taps.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            calendar.OnDateChanged -= Calendar_OnDateChanged;
            
            if (!string.IsNullOrEmpty(Settings.ExchangeAuthToken))
            {
                CrossCalendars.Current.EventsChanged -= Current_EventsChanged;
            }
        }

        /// <summary>
        /// Ignores notifications that arrive within 1300 ms of the last recorded sync: with
        /// LastExchangeSync at 1,000,000 and a current value of 1,000,900, the gap of 900 returns
        /// early. Otherwise it records the new time and loads the device events and calDate's
        /// stored month. It passes both to the API sync in the background and refreshes the
        /// calendar only while calDate's month is displayed.
        /// </summary>
        private async void Current_EventsChanged(object sender, CalendarEventListChangedArgs e)
        {
            if (DateTime.UtcNow.Subtract(HelperMethods.TICKS_AT_EPOCH).TotalMilliseconds - Settings.LastExchangeSync < 1300)
            {
                return;
            }

            Settings.LastExchangeSync = (long)DateTime.UtcNow.Subtract(HelperMethods.TICKS_AT_EPOCH).TotalMilliseconds;

            // Both tasks start before either is awaited, so the two loads overlap.
            var changedTask = CrossCalendars.Current.GetEventsAsync(calDate.AddMonths(-6).Date, calDate.AddMonths(6).Date);
            var originalTask = CalendarSyncHelper.GetEventsForMonth(calDate);

            var events = await changedTask;
            var originalList = await originalTask;

            Task.Run(() => CalendarSyncHelper.SyncNewAppointmentsToAPI(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, e, events, originalList));

            if (calendar.DisplayedMonth == calDate)
            {
                calendar.Events = events;
                // Drops the time part and reruns the day handler so the appointment list reflects
                // the reloaded events.
                var eventDate = new DateTime(calendar.Date.Year, calendar.Date.Month, calendar.Date.Day);
                Calendar_OnDateChanged(null, new DateEventArgs(eventDate));
            }
        }
    }
}
