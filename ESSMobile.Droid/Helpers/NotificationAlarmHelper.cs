/*
 * Receives the broadcast fired by a scheduled alarm and turns its title, message and ID extras
 * into a notification that plays sound, vibrates and disappears when tapped. Tapping it opens the
 * app's launch activity, reusing an existing instance instead of stacking a new one. The receiver
 * is not exported, so only broadcasts from within the app reach it.
 */
using System;
using Android.Content;
using Android.App;
using Android.Widget;
using AndroidX.Core.App;

namespace ESSMobile.Droid.Helpers
{
    [BroadcastReceiver(Exported = false)]
    class NotificationAlarmHelper : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var message = intent.GetStringExtra("message");
            var title = intent.GetStringExtra("title");
            // The ID arrives as a string extra; a missing extra is null, which Convert.ToInt32
            // turns into 0.
            var notificationID = Convert.ToInt32(intent.GetStringExtra("notificationID"));

            var notificationBuilder = new NotificationCompat.Builder(Android.App.Application.Context, "breaks_notifications");
            notificationBuilder.SetAutoCancel(true).SetContentTitle(title).SetContentText(message).SetSmallIcon(ESSMobile.Droid.Resource.Drawable.notification).SetDefaults((int)(NotificationDefaults.Sound | NotificationDefaults.Vibrate));

            Intent resultIntent = Android.App.Application.Context.PackageManager.GetLaunchIntentForPackage(Android.App.Application.Context.PackageName);
            resultIntent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTop);

            // Request code 0 with UpdateCurrent means every notification shares one PendingIntent,
            // which is refreshed on each receive.
            PendingIntent resultPendingIntent = PendingIntent.GetActivity(Android.App.Application.Context, 0, resultIntent, PendingIntentFlags.UpdateCurrent);
            notificationBuilder.SetContentIntent(resultPendingIntent);

            NotificationManagerCompat notificationManager = NotificationManagerCompat.From(Android.App.Application.Context);
            // Posting with an ID already on screen replaces that notification.
            notificationManager.Notify(notificationID, notificationBuilder.Build());
        }
    }
}
