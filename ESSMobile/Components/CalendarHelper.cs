/*
 * Works through the Plugin.Calendars cross-platform API, and every public method goes through
 * GetCalendar, which looks the calendar up once and caches it in the shared instance. So the
 * calendar is found or created on first use even when Init was never called; Init is async void,
 * so callers cannot await it or catch its errors.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;

namespace ESSMobile.Components
{
    /// <summary>
    /// Keeps the employee's shifts in a calendar of the app's own on the device.
    /// </summary>
    public class CalendarHelper
    {
        private const string CALENDAR_NAME = "ESS Mobile";

        public static CalendarHelper Current { get; } = new CalendarHelper();

        private Calendar calendar;

        /// <summary>
        /// Finds the app's calendar on the device, or adds it.
        /// </summary>
        public async void Init()
        {
            await GetCalendar();
        }

        public async Task RemoveAllEvents(DateTime start, DateTime end)
        {
            var cal = await GetCalendar();
            // The end is moved a day later so events on the end date itself are also removed.
            foreach (var calendarEvent in await CrossCalendars.Current.GetEventsAsync(cal, start, end.AddDays(1)))
            {
                await CrossCalendars.Current.DeleteEventAsync(cal, calendarEvent);
            }
        }

        public async Task AddEvent(CalendarEvent calendarEvent)
        {
            await CrossCalendars.Current.AddOrUpdateEventAsync(await GetCalendar(), calendarEvent);
        }

        private async Task<Calendar> GetCalendar()
        {
            if (calendar == null)
            {
                // Matched by name only; the first calendar with that name wins.
                calendar = (await CrossCalendars.Current.GetCalendarsAsync()).FirstOrDefault(c => c.Name == CALENDAR_NAME);
                if (calendar == null)
                {
                    calendar = new Calendar { Name = CALENDAR_NAME };
                    await CrossCalendars.Current.AddOrUpdateCalendarAsync(calendar);
                }
            }
            return calendar;
        }
    }
}
