/*
 * Shows the employee's notifications in a list that is bound to this page and lets the user open
 * them or save a new schedule to the device calendar. GetNotificationData fills the bound
 * collection from NotificationManager. BuildBar recreates the Save and Open buttons every time the
 * page appears, and list selection decides which of them is usable. Opening a row first deletes
 * that notification on the server, with a list refresh as the callback, and then pushes the
 * schedule, shift exchange, time card or time-off page that fits its type. Server calls pass any
 * BadSessionException to HelperMethods.HandleBadSession.
 */
using ESS.services.Classes;
using ESSMobile.Classes;
using ESSMobile.Components.Notification.Classes;
using ESSMobile.Components.ShiftExchange.Views;
using ESSMobile.Components.TimeCards.Views;
using ESSMobile.Components.TimeOffRequests.Views;
using ESSMobile.Managers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Plugin.Calendars.Abstractions;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Notification.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : BaseContentView
    {
        private ObservableCollection<ESSNotification> essNotification;
        /// <summary>
        /// The setter raises a change notification so bindings follow a replaced collection.
        /// Loading only clears and refills the existing collection.
        /// </summary>
        public ObservableCollection<ESSNotification> EssNotification
        {
            get => essNotification;
            set
            {
                essNotification = value;
                OnPropertyChanged(nameof(EssNotification));
            }
        }
        private readonly NotificationManager notificationManager;
        /// <summary>
        /// Both buttons stay null until BuildBar runs from OnAppearing. The selection, save and
        /// refresh paths all use them.
        /// </summary>
        private Button saveToCalendarButton;
        private Button openNotificationButton;

        /// <summary>
        /// Holds the item of a recent tap for up to 500 ms, so that NotificationTapped can
        /// recognise a second tap on the same row.
        /// </summary>
        object lastItem;

        public NotificationPage()
        {
            InitializeComponent();
            Title = App.Singleton.LanguageStrings.All_Notification;
            // Makes the page its own binding source so the XAML can bind to EssNotification.
            BindingContext = this;
            EssNotification = new ObservableCollection<ESSNotification>();
            notificationManager = new NotificationManager();
            // The method is async void, so the constructor returns before the list is filled.
            GetNotificationData();
        }

        /// <summary>
        /// Disables the bar before reloading because the current selection may not survive the
        /// reload.
        /// </summary>
        private void RefreshNotificationData()
        {
            saveToCalendarButton.IsVisible = false;
            openNotificationButton.IsEnabled = false;
            GetNotificationData();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Each appearance replaces Bar.Content with new buttons, which resets their visibility
            // and enabled state.
            BuildBar();
        }

        private void BuildBar()
        {
            var editBar = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            saveToCalendarButton = new Button
            {
                Text = LanguageStrings.ESS_SaveInCalendar,
                StyleClass = new[] { "Default" },
                IsVisible = false
            };
            saveToCalendarButton.Clicked += (object o, EventArgs s) =>
            {
                SaveToCalendar();
            };

            editBar.Children.Add(saveToCalendarButton);

            openNotificationButton = new Button
            {
                Text = LanguageStrings.StoreHours_Open,
                StyleClass = new[] { "Default" },
                IsEnabled = false
            };
            openNotificationButton.Clicked += (object o, EventArgs s) =>
                {
                    OpenNotificationClicked();
                };

            editBar.Children.Add(openNotificationButton);

            Bar.Content = editBar;
        }

        /// <summary>
        /// The list is cleared only after the server call returns. While the call runs, and when it
        /// throws, the old rows stay on screen. Each server entry is wrapped in an ESSNotification.
        /// </summary>
        private async void GetNotificationData()
        {
            try
            {
                var notification = await notificationManager.GetEmployeeNotificationForESS();
                EssNotification.Clear();
                for (int i = 0; i < notification.Count; i++)
                {
                    var essNotif = new ESSNotification(notification [i]);
                    EssNotification.Add(essNotif);
                }
            }
            catch (BadSessionException e)
            {
                HelperMethods.HandleBadSession(e);
            }
        }

        /// <summary>
        /// Runs from a tap gesture whose command parameter must be the ESSNotification; any other
        /// argument is ignored. DeleteNotificationSuccess is the success callback.
        /// </summary>
        async void DeleteNotificationClicked(object sender, EventArgs e)
        {
            if (e is TappedEventArgs tappedEventArgs &&
                tappedEventArgs.Parameter is ESSNotification notif)
            {
                try
                {
                    await notificationManager.DeleteEmployeeNotification(notif.NotificationID, DeleteNotificationSuccess);
                }
                catch (BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                }
            }
        }

        private void DeleteNotificationSuccess()
        {
            // The refresh runs on the main thread because it changes buttons and the bound
            // collection.
            Device.BeginInvokeOnMainThread(() =>
            {
                RefreshNotificationData();
            });
        }

        /// <summary>
        /// Replaces the calendar's events for one fiscal week with the user's shifts in that week,
        /// then shows an alert.
        /// </summary>
        private async Task UpdateShiftsInCalendar(FiscalWeek week)
        {
            List<ESSEmployeeActivity> activities;
            try
            {
                // The week is sent as JSON with ISO dates. On a bad session the method returns
                // before it touches the calendar.
                activities = await ScheduleManager.Instance.GetWeeklySchedule(JsonConvert.SerializeObject(week, new IsoDateTimeConverter()));
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }

            // Events in the week's date range are removed before any new event is added.
            await CalendarHelper.Current.RemoveAllEvents(week.WeekStartingDate, week.WeekEndingDate);

            var shifts = new List<CalendarEvent>();
            // Produces one event per store and local date, running from the earliest Start to the
            // latest End, both counted in minutes after midnight. Example: starts 540 and 780 with
            // ends 720 and 1020 give one event from 09:00 to 17:00, and the gap between the two
            // shifts is not shown.
            foreach (var storeGrouping in activities.GroupBy(x => x.StoreID))
            {
                foreach (var dateGrouping in storeGrouping.GroupBy(x => x.LocalDate))
                {
                    var start = dateGrouping.Key.Add(TimeSpan.FromMinutes(dateGrouping.Min(x => x.Start)));
                    var end = dateGrouping.Key.Add(TimeSpan.FromMinutes(dateGrouping.Max(x => x.End)));

                    shifts.Add(new CalendarEvent
                    {
                        Name = LanguageStrings.ESS_Work + " - " + storeGrouping.First().StoreCode,
                        Start = start,
                        End = end,
                        Reminders = new List<CalendarEventReminder>
                        {
                            new CalendarEventReminder
                            {
                                // Each shift event gets a single reminder one hour before it
                                // starts.
                                TimeBefore = TimeSpan.FromHours(1)
                            }
                        }
                    });
                }
            }

            foreach (var s in shifts)
            {
                await CalendarHelper.Current.AddEvent(s);
            }

            try
            {
                // If formatting the localized text throws, a generic success message is shown
                // instead.
                HelperMethods.DisplayAlert("", string.Format(LanguageStrings.ESS_ShiftsAddedToCalendar, week.Week.ToString()));
            }
            catch
            {
                HelperMethods.DisplayAlert("", LanguageStrings.All_Success, week.Week.ToString());
            }
        }

        /// <summary>
        /// Acts only when the selected row is a NewSchedule notification. A row whose Year and Week
        /// match no scheduler fiscal week does nothing. Any other selection resets the bar.
        /// </summary>
        private async void SaveToCalendar()
        {
            object itemToMove = NotificationList.SelectedItem;
            if (itemToMove is ESSNotification row &&
                row.NotificationType == NotificationTypes.NewSchedule)
            {
                var wantedWeek = App.Singleton.FiscalWeeksForScheduler.FirstOrDefault(x => row.Year == x.Year && row.Week == x.Week);
                if (wantedWeek != null)
                {
                   await UpdateShiftsInCalendar(wantedWeek);
                }
            }
            else
            {
                saveToCalendarButton.IsVisible = false;
                openNotificationButton.IsEnabled = false;
            }
        }

        private void OpenNotificationClicked()
        {
            // Open does nothing when no notification is selected.
            ESSNotification selectedItem = NotificationList.SelectedItem as ESSNotification;
            if (selectedItem != null)
            {
                OpenNotification(selectedItem);
            }
        }

        /// <summary>
        /// Each handled type deletes its notification and then navigates. Unlisted types are
        /// neither deleted nor opened. If the delete throws a bad session, the page is not pushed.
        /// </summary>
        private async void OpenNotification(ESSNotification row)
        {
            try
            {
                switch (row.NotificationType)
                {
                    case NotificationTypes.NewSchedule:
                    case NotificationTypes.ShiftDateChangeRequestReceived:
                    case NotificationTypes.ShiftDateChangeRequestAccepted:
                    case NotificationTypes.ShiftDateChangeRequestDeclined:
                    case NotificationTypes.ShiftDateChangeRequestNew:
                    case NotificationTypes.ShiftTradeRequestReceived:
                    case NotificationTypes.ShiftTradeRequestAccepted:
                    case NotificationTypes.ShiftTradeRequestDeclined:
                    case NotificationTypes.ShiftTradeRequestNew:
                    case NotificationTypes.SchedulePublished:
                        // RefreshNotificationData is passed straight in as the delete callback.
                        await notificationManager.DeleteEmployeeNotification(row.NotificationID, RefreshNotificationData);

                        // Falls back to the scheduler's fiscal week when the row carries no first
                        // day of week. If no matching week exists, no page is pushed.
                        DateTime? firstDate = row.FirstDayOfWeek == default(DateTime) ? App.Singleton.FiscalWeeksForScheduler.FirstOrDefault(x => x.Year == row.Year && x.Week == row.Week)?.WeekStartingDate : row.FirstDayOfWeek;
                        if (firstDate == null)
                        {
                            break;
                        }
                        App.Singleton.MainPage.PushView(new Schedule.Views.SchedulePage(firstDate.Value));
                        break;
                    case NotificationTypes.ShiftSwapRequestReceived:
                    case NotificationTypes.ShiftSwapRequestAccepted:
                        await notificationManager.DeleteEmployeeNotification(row.NotificationID, RefreshNotificationData);
                        App.Singleton.MainPage.PushView(new ShiftExchangePage(true));
                        break;
                    case NotificationTypes.TimeReconciliationNew:
                        await notificationManager.DeleteEmployeeNotification(row.NotificationID, RefreshNotificationData);
                        // A Year and Week of -1 mean no week is linked, so the notification is
                        // only deleted.
                        if (row.Year != -1 && row.Week != -1)
                        {
                            // TimeCardDayView takes the year as short and the week as byte,
                            // together with the reconciliation ID.
                            App.Singleton.MainPage.PushView(new TimeCardDayView((short)row.Year, Convert.ToByte(row.Week), row.TAReconciliationID));
                        }
                        break;
                    case NotificationTypes.TimeOffRequestDeclined:
                    case NotificationTypes.TimeOffRequestReceived:
                        await notificationManager.DeleteEmployeeNotification(row.NotificationID, RefreshNotificationData);
                        App.Singleton.MainPage.PushView(new TimeOffRequestPage());
                        break;
                }
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        /// <summary>
        /// Treats two taps on the same row as a request to open it. The first tap stores its item,
        /// and each tap clears lastItem 500 ms later. Example: tapping A at 0 ms and again at 300
        /// ms opens A. A second tap at 600 ms finds lastItem already cleared and only stores A
        /// again.
        /// </summary>
        private async void NotificationTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == lastItem)
            {
                if (e.Item is ESSNotification row &&
                    row.NotificationType != NotificationTypes.AutomatedMessage && row.NotificationType != NotificationTypes.EmployeeTimeOffInformation)
                {
                    // Automated messages and time-off information rows are never opened. They
                    // still take part in the tap pairing.
                    OpenNotification(row);
                }
                lastItem = null;
            }
            else
            {
                lastItem = e.Item;
            }

            await Task.Delay(500);
            lastItem = null;
        }

        /// <summary>
        /// Uses the same type filter as NotificationTapped. Save is visible only for NewSchedule
        /// rows, and Open is enabled for every openable row.
        /// </summary>
        private void NotificationSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem is ESSNotification row &&
               row.NotificationType != NotificationTypes.AutomatedMessage && row.NotificationType != NotificationTypes.EmployeeTimeOffInformation)
            {
                openNotificationButton.IsEnabled = true;
                if (row.NotificationType == NotificationTypes.NewSchedule)
                {
                    saveToCalendarButton.IsVisible = true;
                }
                else
                {
                    saveToCalendarButton.IsVisible = false;
                }
            }
            else
            {
                saveToCalendarButton.IsVisible = false;
                openNotificationButton.IsEnabled = false;
            }
        }
    }
}
