/*
 * Lets the employee pick a break's start and end and turns them into two local device reminders,
 * through the platform's INotificationHelper from DependencyService. Saving schedules both under
 * fixed IDs and shows when they will fire; clearing cancels them and blanks that text. The pickers
 * open one hour ahead of now, on the hour, for a 30-minute break.
 */
using System;
using ESSMobile.Helpers;
using Xamarin.Forms;

namespace ESSMobile.Components.Breaks.Views
{
    /// <summary>
    /// Break reminders: the device reminds the employee when a break is due.
    /// </summary>
    public class BreaksPage : BaseContentView
    {
        /// <summary>
        /// The device's reminders for the break's start and end; CancelAlarms clears both.
        /// </summary>
        private const int BREAK_START_NOTIFICATION_ID = 1;
        private const int BREAK_END_NOTIFICATION_ID = 2;

        private readonly TimePicker BreakStartPicker;
        private readonly TimePicker BreakEndPicker;
        private readonly Label RemindersLabel;

        public BreaksPage() : base(App.Singleton.LanguageStrings.ESS_Breaks)
        {
            // Minutes are dropped and the hour wraps with % 24, so at 14:40 the start is 15:00 and
            // at 23:40 it is 00:00.
            BreakStartPicker = new TimePicker() { StyleId = "BreakStartPicker", Time = TimeSpan.FromHours((DateTime.Now.Hour + 1) % 24) };
            // The end is set from the start only once, here; after that each picker is read on its
            // own.
            BreakEndPicker = new TimePicker() { StyleId = "BreakEndPicker", Time = BreakStartPicker.Time.Add(TimeSpan.FromMinutes(30)) };
            RemindersLabel = new Label() { StyleId = "RemindersLabel", StyleClass = new[] { "H3" } };

            Button saveButton = new Button() { Text = LanguageStrings.All_Save, StyleClass = new[] { "Primary" } };
            saveButton.Clicked += SaveClicked;

            Button clearButton = new Button() { Text = LanguageStrings.All_Clear, StyleClass = new[] { "Secondary" } };
            clearButton.Clicked += ClearClicked;

            Body = new StackLayout()
            {
                Padding = new Thickness(20),
                Spacing = 15,
                Children =
                {
                    new Label() { Text = LanguageStrings.ESS_BreakStart, StyleClass = new[] { "H2" } },
                    BreakStartPicker,
                    new Label() { Text = LanguageStrings.ESS_BreakEnd, StyleClass = new[] { "H2" } },
                    BreakEndPicker,
                    new StackLayout() { Orientation = StackOrientation.Horizontal, Children = { saveButton, clearButton } },
                    RemindersLabel
                }
            };
        }

        /// <summary>
        /// Sets a reminder at the break's start and one at its end, replacing those set before;
        /// a time already past today is tomorrow's.
        /// </summary>
        private void SaveClicked(object sender, EventArgs e)
        {
            INotificationHelper notificationHelper = DependencyService.Get<INotificationHelper>();

            // Each time is placed on its own day by GetNextTime, so the date of the start does not
            // decide the date of the end.
            DateTime breakStart = GetNextTime(BreakStartPicker.Time);
            DateTime breakEnd = GetNextTime(BreakEndPicker.Time);

            // The reminder text shows only the time, while the label below uses "g" with the date,
            // so a reminder moved to tomorrow is visible there.
            notificationHelper.CreateNotification(LanguageStrings.ESS_Breaks, LanguageStrings.ESS_BreakStart + " " + breakStart.ToString("t"), breakStart, BREAK_START_NOTIFICATION_ID);
            notificationHelper.CreateNotification(LanguageStrings.ESS_Breaks, LanguageStrings.ESS_BreakEnd + " " + breakEnd.ToString("t"), breakEnd, BREAK_END_NOTIFICATION_ID);

            RemindersLabel.Text = LanguageStrings.ESS_BreakStart + " " + breakStart.ToString("g") + Environment.NewLine + LanguageStrings.ESS_BreakEnd + " " + breakEnd.ToString("g");
        }

        private void ClearClicked(object sender, EventArgs e)
        {
            DependencyService.Get<INotificationHelper>().CancelAlarms();

            // Blanked whether or not any reminder had been set.
            RemindersLabel.Text = string.Empty;
        }

        /// <summary>
        /// The next moment at this time of day: today if still ahead, otherwise tomorrow. Example:
        /// at 14:10, 15:00 gives today 15:00 and 14:00 gives tomorrow 14:00; a time exactly equal
        /// to now also goes to tomorrow.
        /// </summary>
        private DateTime GetNextTime(TimeSpan time)
        {
            DateTime today = DateTime.Today.Add(time);

            return today > DateTime.Now ? today : today.AddDays(1);
        }
    }
}
