/*
 * Copies the displayed week's shifts into the device calendar when the calendar button is clicked.
 * It first clears that week's date range through CalendarHelper, then builds one event per store
 * per day and adds each event with a one-hour reminder.
 */
using ESS.services.Classes;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using DORLALIA.Services.Foundation.Base;
using DORLALIA.Services.Foundation.Base.Fiscal;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinResources = ESSMobile.Base.DefaultLanguageStrings;

namespace ESSMobile.Components.Schedule.Views
{
    public partial class SchedulePage
    {
        private async void UpdateCalendarClicked(object sender, EventArgs e)
        {
            // Runs only in week view with a loaded week and shift data; otherwise the click does
            // nothing and shows no alert.
            if (IsWeekView && CurrentFiscalWeek != null && EmployeeActivityData != null)
            {
                // Awaited before any event is built, so the removal finishes before new events are
                // written.
                await CalendarHelper.Current.RemoveAllEvents(CurrentFiscalWeek.WeekStartingDate, CurrentFiscalWeek.WeekEndingDate);
                var calendarList = new List<CalendarEvent>();
                foreach (var storeShifts in EmployeeActivityData.GroupBy(x => x.StoreID))
                {
                    foreach (var dateShifts in storeShifts.GroupBy(x => x.LocalDate))
                    {
                        // Start and End are minutes from the day's start, so shifts 540–720 and
                        // 780–1020 give one event from 09:00 to 17:00, gap included.
                        calendarList.Add(new CalendarEvent
                        {
                            Name = XamarinResources.ESS_Work + " - " + storeShifts.First().StoreCode,
                            Start = dateShifts.Key.Add(TimeSpan.FromMinutes(dateShifts.Min(x => x.Start))),
                            End = dateShifts.Key.Add(TimeSpan.FromMinutes(dateShifts.Max(x => x.End))),
                            Reminders = new List<CalendarEventReminder>
                            {
                                new CalendarEventReminder
                                {
                                    TimeBefore = TimeSpan.FromHours(1)
                                }
                            }
                        });
                    }
                }
                // Events are added one at a time, each awaited in turn.
                foreach (var calendarEvent in calendarList)
                {
                    await CalendarHelper.Current.AddEvent(calendarEvent);
                }
                // Shown only after every add has completed.
                HelperMethods.DisplayAlert("", XamarinResources.ESS_ShiftsUpdatedInCalendar, null);
            }
        }
    }
}
