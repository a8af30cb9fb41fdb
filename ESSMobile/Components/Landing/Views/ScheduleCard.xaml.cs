/*
 * Fetches today's schedule notification summary for the signed-in employee and shows it on a
 * landing card: total weekly hours, the next shift, and one tappable row per posted or changed
 * schedule notification. Refresh clears the old rows, awaits the schedule proxy, sets the
 * visibility of the shift and no-shift elements, and reports through RefreshCompleted whether
 * there was anything to show. Tapping a row awaits deletion of that notification, then opens the
 * schedule tab at the notification's week. Tapping the card as a whole routes to the schedule
 * component. Session, store and employee IDs all come from App.Singleton.Employee.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace ESSMobile.Components.Landing.Views
{
    /// <summary>
    /// Information card for Schedule information
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScheduleCard : BaseCard
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ScheduleCard()
        {
            InitializeComponent();

            // Bindings declared in the XAML resolve against this card's own properties.
            BindingContext = this;

            ComponentName = LanguageStrings.Scheduler_Schedules_Menu;
            SetIconImageSource("scheduleIconLGBlack.png");
        }

        /// <summary>
        /// Refreshes the current component.
        /// </summary>
        public override async void Refresh()
        {
            // Only BadSessionException is caught here, and it is handed to HandleBadSession.
            try
            {
                HelperMethods.ShowBusyIndicator();

                // The rows are rebuilt on every refresh, so the old ones are cleared first;
                // without this, repeated refreshes would stack duplicate rows.
                PostedSchedulesLayout.Children.Clear();

                // The query date is today, converted to a string by ToDateString.
                var notificationSummary = await ESSMobile.Managers.ScheduleManagerProxy.GetESSScheduleNotifications(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, HelperMethods.ToDateString(DateTime.Today));

                if (notificationSummary != null)
                {
                    // Update the total number of shift hours in the current week.
                    if (notificationSummary.TotalWeekMinutes > 0)
                    {
                        // For example, 2430 minutes gives 40.5 hours, and Math.Round rounds a
                        // midpoint to the even number, so the label shows 40. When the total is
                        // zero, the label keeps whatever text it already had.
                        TotalHoursLabel.Text = Math.Round((notificationSummary.TotalWeekMinutes / 60f), 0).ToString();
                    }
                    // The caption follows the label's text, which may still come from an earlier
                    // refresh or from the XAML.
                    TotalHoursCaptionLabel.IsVisible = !String.IsNullOrEmpty(TotalHoursLabel.Text);

                    // The card counts as having data if the summary names a store or either
                    // notification list is non-empty.
                    if (notificationSummary.StoreID > 0 || (notificationSummary.PostedScheduleNotifications != null && notificationSummary.PostedScheduleNotifications.Count > 0) || (notificationSummary.ChangedScheduleNotifications != null && notificationSummary.ChangedScheduleNotifications.Count > 0))
                    {
                        // If we have shifts coming up, display the upcoming shift information.
                        if (notificationSummary.Date != DateTime.MinValue && (notificationSummary.StartSlot != 0 || notificationSummary.EndSlot != 0))
                        {
                            // Only the date comes from Date. The two times are built below from
                            // the slots.
                            NextShiftSpan.Text = notificationSummary.Date.ToLongDateString();
                            // The slots are used as minutes after midnight: a StartSlot of 540
                            // becomes 9:00 AM in the current culture's short time format. If there
                            // is no date, or both slots are zero, these labels keep their previous
                            // values.
                            NextShiftStartLabel.Text = DateTime.Today.AddMinutes(notificationSummary.StartSlot).ToShortTimeString();
                            NextShiftEndLabel.Text = DateTime.Today.AddMinutes(notificationSummary.EndSlot).ToShortTimeString();
                        }

                        if (notificationSummary.PostedScheduleNotifications != null && notificationSummary.PostedScheduleNotifications.Count > 0)
                        {
                            foreach (var notification in notificationSummary.PostedScheduleNotifications)
                            {
                                var tapGestureRecognizer = new TapGestureRecognizer();
                                // Since C# 5 a foreach variable is fresh on each pass, so each
                                // lambda captures its own notification and a tap deletes only that
                                // row's entry.
                                tapGestureRecognizer.Tapped += (s, e) =>
                                {
                                    PostedScheduleNotificationClicked(notification);
                                };

                                var textLabel = new Label()
                                {
                                    Text = "• " + String.Format(LanguageStrings.ESS_SchedulePostedNotification, notification.Week.ToString()) + " " + LanguageStrings.All_Store + " " + notification.StoreCodeName,
                                    MaxLines = 1,
                                    LineBreakMode = LineBreakMode.TailTruncation
                                };

                                var stackLayout = new StackLayout()
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    Margin = new Thickness(40, 0, 0, 0)
                                };
                                // The tap is attached to the whole row, not only to the label.
                                stackLayout.GestureRecognizers.Add(tapGestureRecognizer);
                                stackLayout.Children.Add(textLabel);

                                PostedSchedulesLayout.Children.Add(stackLayout);
                            }
                        }

                        if (notificationSummary.ChangedScheduleNotifications != null && notificationSummary.ChangedScheduleNotifications.Count > 0)
                        {
                            foreach (var notification in notificationSummary.ChangedScheduleNotifications)
                            {
                                var tapGestureRecognizer = new TapGestureRecognizer();
                                tapGestureRecognizer.Tapped += (s, e) =>
                                {
                                    // Changed-schedule notifications go through the same handler
                                    // as posted ones, so they are deleted and navigated the same
                                    // way.
                                    PostedScheduleNotificationClicked(notification);
                                };

                                var textLabel = new Label()
                                {
                                    Text = "• " + String.Format(LanguageStrings.ESS_ShiftChangeNotification, notification.WeekStartingDate.ToString("d")),
                                    MaxLines = 1,
                                    LineBreakMode = LineBreakMode.TailTruncation
                                };

                                var stackLayout = new StackLayout()
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    Margin = new Thickness(40, 0, 0, 0)
                                };
                                stackLayout.GestureRecognizers.Add(tapGestureRecognizer);
                                stackLayout.Children.Add(textLabel);

                                PostedSchedulesLayout.Children.Add(stackLayout);
                            }
                        }

                        // The next-shift header and grid show whenever there is data, even if no
                        // shift date was filled in above.
                        NextShiftLabel.IsVisible = true;
                        NextShiftDetailsGrid.IsVisible = true;
                        NoShiftsLabel.IsVisible = false;

                        RefreshCompleted(this, true);
                    }
                    else
                    {
                        // If we don't have any shifts coming up, display the no shift text.
                        NextShiftLabel.IsVisible = false;
                        NextShiftDetailsGrid.IsVisible = false;
                        NoShiftsLabel.IsVisible = true;

                        RefreshCompleted(this, false);
                    }
                }
                else
                {
                    // With no summary, NextShiftLabel and NoShiftsLabel keep whatever visibility
                    // they had before.
                    NextShiftDetailsGrid.IsVisible = false;
                    TotalHoursCaptionLabel.IsVisible = false;

                    RefreshCompleted(this, false);
                }

                HelperMethods.HideBusyIndicator();
            }
            catch (Classes.BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        private async void PostedScheduleNotificationClicked(ESSSchedulePostedNotification notification)
        {
            try
            {
                // The notification is deleted before navigation. A bad session ends the handler at
                // the return below, so the schedule tab is not opened.
                await ESSMobile.Managers.NotificationManagerProxy.DeleteEmployeeNotification(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, notification.NotificationID);
            }
            catch (Classes.BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }

            // Navigation goes to the week that contains the notified schedule.
            App.Singleton.MainTabbedPage.ScheduleClicked(notification.WeekStartingDate);
        }

        protected override void CardClicked()
        {
            // The base handling runs first, then the main page is told that the schedule component
            // was chosen.
            base.CardClicked();

            App.Singleton.MainTabbedPage.CardClicked(Component.Schedule);
        }
    }
}
