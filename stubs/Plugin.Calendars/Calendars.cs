// Stand-in for Plugin.Calendars (not served here): the device calendar. Calendars and events are
// kept in memory, as the device would keep them, and the phone stand-in lists them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Calendars.Abstractions;

namespace Plugin.Calendars
{
    /// <summary>
    /// AddOrUpdateCalendarAsync and AddOrUpdateEventAsync here only add. A calendar or event that
    /// already has an ExternalID is left as it is, unlike Plugin.Calendars, which writes the given
    /// values over the one stored on the device.
    /// </summary>
    public static class CrossCalendars
    {
        public static CalendarsImplementation Current { get; } = new CalendarsImplementation();
    }

    public class CalendarsImplementation
    {
        readonly List<Calendar> calendars = new List<Calendar>();
        readonly Dictionary<string, List<CalendarEvent>> events = new Dictionary<string, List<CalendarEvent>>();
        int nextID = 1;

        public Task<IList<Calendar>> GetCalendarsAsync() => Task.FromResult<IList<Calendar>>(calendars.ToList());

        public Task AddOrUpdateCalendarAsync(Calendar calendar)
        {
            if (calendar.ExternalID == null)
            {
                calendar.ExternalID = (nextID++).ToString();
                calendars.Add(calendar);
                events[calendar.ExternalID] = new List<CalendarEvent>();
            }
            return Task.CompletedTask;
        }

        public Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            if (calendarEvent.ExternalID == null)
            {
                calendarEvent.ExternalID = (nextID++).ToString();
                events[calendar.ExternalID].Add(calendarEvent);
            }
            return Task.CompletedTask;
        }

        public Task<IList<CalendarEvent>> GetEventsAsync(Calendar calendar, DateTime start, DateTime end)
        {
            return Task.FromResult<IList<CalendarEvent>>(events[calendar.ExternalID].Where(e => e.End > start && e.Start < end).OrderBy(e => e.Start).ToList());
        }

        public Task<bool> DeleteEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            return Task.FromResult(events[calendar.ExternalID].RemoveAll(e => e.ExternalID == calendarEvent.ExternalID) > 0);
        }
    }
}

namespace Plugin.Calendars.Abstractions
{
    public class Calendar
    {
        public string Name { get; set; }
        public string ExternalID { get; set; }
    }

    public class CalendarEvent
    {
        public string Name { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public IList<CalendarEventReminder> Reminders { get; set; }
        public string ExternalID { get; set; }
    }

    public class CalendarEventReminder
    {
        public TimeSpan TimeBefore { get; set; }
    }
}
