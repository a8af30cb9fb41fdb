/*
 * Schedules local notifications, clears alarms, sets the badge count, and reports device ID and
 * type.
 */
using System;

namespace ESSMobile.Helpers
{
    public interface INotificationHelper
    {
        /// <summary>
        /// Takes the send time and a numeric ID and returns a string.
        /// </summary>
        string CreateNotification(string title, string message, DateTime timeToSend, int notificationID);

        string GetDeviceID();

        int GetDeviceType();

        void CancelAlarms();

        void SetBadgeCount(int badgeCount);
    }
}
