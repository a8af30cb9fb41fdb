/*
 * Holds one day's row in a week view of shifts: display strings for the date, shift and hours, the
 * local date, a numeric hour count, a flag for whether a shift exists, and the day's background
 * and text colors.
 */
using System;
using Xamarin.Forms;

namespace ESSMobile.Components.Schedule.Classes
{
    public class WeekViewShift
    {
        public string Date { get; set; }

        public string Shift { get; set; }

        public string TotalHours { get; set; }

        public DateTime LocalDate { get; set; }

        public bool DoesShiftExists { get; set; }

        public decimal HourCount{ get;set; }

        public string DayName { get; set; }

        public string DayNum { get; set; }

        public string ShiftTime { get; set; }

        public string ShiftDuration { get; set; }

        public Color DayBackgroundColor { get; set; }

        public Color DayTextColor { get; set; }

    }
}
