/*
 * Event handlers for the time-off request page. Month buttons shift the shown month and rebuild
 * the calendar, a day's request-type change recalculates balances, and Close pops the modal page.
 * One helper rewrites every requested day's start and end minutes from the page-wide times.
 */
using ESSMobile.Components.TimeOffRequests.Classes;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    public partial class CreateTimeOffRequestPage : ContentPage
    {
        private void ChangeAllStartAndEndTimes()
        {

            if (TimeOffRequestDays != null && TimeOffRequestDays.Count > 0)
            {
                // Edits go to a JSON round-trip copy, which is then assigned back as a new list
                // instead of changing the existing items in place.
                List<TimeOffRequestDay> copy = JsonConvert.DeserializeObject<List<TimeOffRequestDay>>(JsonConvert.SerializeObject(TimeOffRequestDays));

                foreach (TimeOffRequestDay timeOffRequestDay in copy)
                {
                    // A start of 8:30 gives 510 minutes, while all-day or unit requests store 0.
                    timeOffRequestDay.StartTime = AllDay || IsUnitRequest ? (Int16)0 : ((Int16)StartTime.TotalMinutes);
                    timeOffRequestDay.EndTime = AllDay || IsUnitRequest ? (Int16)0 : ((Int16)EndTime.TotalMinutes);
                }

                TimeOffRequestDays = copy;
            }
        }

        private void PreviousMonth(object sender, EventArgs e)
        {
            currentMonth = currentMonth.AddMonths(-1);
            CreateCalendar();
        }

        private void NextMonth(object sender, EventArgs e)
        {
            currentMonth = currentMonth.AddMonths(1);
            CreateCalendar();
        }

        private void TimeOffRequestDayRowCell_RequestTypeChanged(TimeOffRequestDay day)
        {
            ReCalculateBalances();
        }

        private async void CloseClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
