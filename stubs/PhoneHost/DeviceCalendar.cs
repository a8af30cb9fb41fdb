// Phone stand-in: the device calendar's events (kept by the Plugin.Calendars stand-in), as the
// calendar app would show them.
using System;
using System.Linq;
using System.Text;
using Plugin.Calendars;

namespace PhoneHost
{
    static class DeviceCalendar
    {
        /// <summary>
        /// Each calendar on the device and its events in start order, with their reminders.
        /// </summary>
        public static string List()
        {
            var text = new StringBuilder();
            foreach (var calendar in CrossCalendars.Current.GetCalendarsAsync().Result)
            {
                text.AppendLine($"[calendar] {calendar.Name}");
                foreach (var calendarEvent in CrossCalendars.Current.GetEventsAsync(calendar, DateTime.MinValue, DateTime.MaxValue).Result)
                {
                    var reminders = (calendarEvent.Reminders ?? Enumerable.Empty<Plugin.Calendars.Abstractions.CalendarEventReminder>()).Select(r => $" (reminder {r.TimeBefore:h\\:mm} before)");
                    text.AppendLine($"  {calendarEvent.Start:yyyy-MM-dd HH:mm}-{calendarEvent.End:HH:mm} {calendarEvent.Name}" + string.Concat(reminders));
                }
            }
            return text.Length == 0 ? "[calendar] none\n" : text.ToString();
        }
    }
}
