/*
 * View model for one weekday row of the availability editor, built from an
 * EmployeeAvailabilityRequestDay. The day's minutes from midnight become TimeSpans. The four
 * times, Unavailable and SecondRowVisible raise PropertyChanged when set, so bound controls
 * follow. DayName and BackgroundColor are fixed once at construction. Edits stay in this object;
 * nothing here writes them back to the request day.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Xamarin.Forms;

namespace ESSMobile.Components.TimeOffRequests.Classes
{
    /// <summary>
    /// One weekday of the availability page: its one or two time ranges and whether the employee is
    /// unavailable. The plus shows the second range, the delete hides it.
    /// </summary>
    public class DefaultAvailabilityRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Copied from the source day; the day name and row colour are derived from it.
        /// </summary>
        public DayOfWeek dayOfWeek;

        private TimeSpan start;
        private TimeSpan end;
        private TimeSpan startTwo;
        private TimeSpan endTwo;
        private bool unavailable;
        private bool secondRowVisible;

        public DefaultAvailabilityRow(EmployeeAvailabilityRequestDay day)
        {
            dayOfWeek = day.DayOfWeek;
            start = TimeSpan.FromMinutes(day.Start);
            // 1440, the end of the day, shows as 00:00.
            end = TimeSpan.FromMinutes(day.End % 1440);
            unavailable = day.Unavailable;
            // The second range counts as present only when both its start and end exist; a missing
            // value becomes 0 minutes, so the hidden row still holds times.
            secondRowVisible = day.StartTwo.HasValue && day.EndTwo.HasValue;
            startTwo = TimeSpan.FromMinutes(day.StartTwo ?? 0);
            // Same end-of-day rule as above: 1440 minutes shows as 00:00.
            endTwo = TimeSpan.FromMinutes((day.EndTwo ?? 0) % 1440);
            DayName = App.Singleton.CultureInfo.DateTimeFormat.GetDayName(dayOfWeek);
            // Alternates by weekday number: Sunday (0), Tuesday (2), Thursday (4) and Saturday (6)
            // get the odd-row colour, the rest the default.
            BackgroundColor = (int)dayOfWeek % 2 == 0 ? HelperMethods._ODDROWCOLOR : HelperMethods._DEFAULTCOLOR;

            // The plus does nothing while the day is unavailable; marking it unavailable later
            // does not hide a second range already shown.
            PlusClickedCommand = new Command(() => { if (!Unavailable) SecondRowVisible = true; });
            RemoveClickedCommand = new Command(() => SecondRowVisible = false);
        }

        public string DayName { get; set; }

        public Color BackgroundColor { get; set; }

        public TimeSpan Start { get { return start; } set { start = value; OnPropertyChanged(); } }

        public TimeSpan End { get { return end; } set { end = value; OnPropertyChanged(); } }

        public TimeSpan StartTwo { get { return startTwo; } set { startTwo = value; OnPropertyChanged(); } }

        public TimeSpan EndTwo { get { return endTwo; } set { endTwo = value; OnPropertyChanged(); } }

        public bool Unavailable { get { return unavailable; } set { unavailable = value; OnPropertyChanged(); } }

        public bool SecondRowVisible { get { return secondRowVisible; } set { secondRowVisible = value; OnPropertyChanged(); } }

        public ICommand PlusClickedCommand { get; }

        public ICommand RemoveClickedCommand { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling setter's property name, so each setter raises the
        /// event for itself.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
