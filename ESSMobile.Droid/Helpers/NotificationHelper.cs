/*
 * Schedules local notifications by setting an exact wake-up alarm whose broadcast
 * NotificationAlarmHelper later turns into the visible notification. The title, message and ID
 * travel as intent extras. The notification ID doubles as the PendingIntent request code, and that
 * is how CancelAlarms rebuilds matching intents for IDs 1 and 2. The class also reports the token
 * held by MainActivity and a fixed device type of 1, and it does nothing for badge counts.
 */
using System;
using Android.App;
using Android.Content;
using ESSMobile.Helpers;
using Xamarin.Forms;

namespace ESSMobile.Droid.Helpers
{
    public class NotificationHelper:INotificationHelper
    {
        const int type = 1;
        public string CreateNotification(string title, string message, DateTime timeToSend, int notificationID)
        {
            // This random GUID is only returned to the caller; neither the alarm nor any channel
            // uses it.
            var channelId = Guid.NewGuid().ToString();
                
                Intent alarmIntent = new Intent(Android.App.Application.Context, typeof(NotificationAlarmHelper));
                alarmIntent.PutExtra("title", title);
                alarmIntent.PutExtra("message", message);
                alarmIntent.PutExtra("notificationID", notificationID.ToString());

                // Using the ID as request code keeps alarms for different IDs apart, and OneShot
                // lets each PendingIntent fire once.
                PendingIntent pendingIntent = PendingIntent.GetBroadcast(Android.App.Application.Context, notificationID, alarmIntent, PendingIntentFlags.OneShot);
                // Times of kind Local or Unspecified are treated as local and shifted to UTC; a
                // UTC time passes through unchanged.
                DateTime dateTime = TimeZoneInfo.ConvertTimeToUtc(timeToSend);
                double totalSeconds = (new DateTime(1970, 1, 1) - DateTime.MinValue).TotalSeconds;
                // Subtracting the seconds between 0001-01-01 and 1970-01-01 leaves ticks since the
                // Unix epoch, and dividing by 10000 turns 100 ns ticks into milliseconds, e.g.
                // 1970-01-01 00:00:10 UTC gives 100,000,000 ticks, which becomes 10,000 ms.
                long value = (dateTime.AddSeconds(-totalSeconds)).Ticks / 10000;

                // If no alarm service is available, nothing is scheduled, but the GUID is still
                // returned.
                if (!(Android.App.Application.Context.GetSystemService(Context.AlarmService) is AlarmManager alarmManager))
                    return channelId;

                    // RtcWakeup takes wall-clock milliseconds and wakes the device, and
                    // AllowWhileIdle lets the alarm fire during Doze.
                    alarmManager.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, value, pendingIntent);

                return channelId;
        }

        public string GetDeviceID()
        {
            return MainActivity.Token;
        }

        public int GetDeviceType()
        {
            return type;
        }

        /// <summary>
        /// Clears only IDs 1 and 2, removing each from the tray and cancelling its alarm; an
        /// exception at any step skips the remaining steps and is discarded.
        /// </summary>
        public void CancelAlarms()
        {
            try
            {
                var notificationManager = Android.App.Application.Context.GetSystemService(Context.NotificationService) as NotificationManager;
                var alarmIntent = new Intent(Android.App.Application.Context, typeof(NotificationAlarmHelper));
                var alarmManager = (AlarmManager)Android.App.Application.Context.GetSystemService(Context.AlarmService);

                notificationManager.Cancel(1);
                // The same context, request code, intent and flags yield a PendingIntent that
                // AlarmManager.Cancel matches.
                PendingIntent pendingIntent1 = PendingIntent.GetBroadcast(Android.App.Application.Context, 1, alarmIntent, PendingIntentFlags.OneShot);
                pendingIntent1.Cancel();
                alarmManager.Cancel(pendingIntent1);

                notificationManager.Cancel(2);
                PendingIntent pendingIntent2 = PendingIntent.GetBroadcast(Android.App.Application.Context, 2, alarmIntent, PendingIntentFlags.OneShot);
                pendingIntent2.Cancel();
                alarmManager.Cancel(pendingIntent2);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Left empty, so badge counts have no effect on Android.
        /// </summary>
        public void SetBadgeCount(int count)
        {
           
        }
    }
}
