using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ESSMobile.Components.Schedule.Classes
{
    /// <summary>
    /// Class to hold a single day of a week in a schedule
    /// </summary>
    public class ScheduleDay : INotifyPropertyChanged
    {
        private string dayName;
        /// <summary>
        /// Gets or sets the text for the day of the week
        /// </summary>
        public string DayName
        {
            get { return dayName; }
            set
            {
                // Every setter raises its notification on each assignment, even when the new value
                // equals the old one.
                dayName = value;
                OnPropertyChanged(nameof(DayName));
            }
        }

        private string shift;
        /// <summary>
        /// Gets or sets the shift text for this day
        /// </summary>
        public string Shift
        {
            get { return shift; }
            set
            {
                shift = value;
                OnPropertyChanged(nameof(Shift));
            }
        }

        private string total;
        /// <summary>
        /// Gets or sets the total for this day
        /// </summary>
        public string Total
        {
            get { return total; }
            set
            {
                total = value;
                OnPropertyChanged(nameof(Total));
            }
        }

        private int day;
        /// <summary>
        /// Gets or sets the day of the week
        /// </summary>
        public int Day
        {
            get { return day; }
            set
            {
                day = value;
                OnPropertyChanged(nameof(Day));
            }
        }

        private string storeCode;
        /// <summary>
        /// Gets or sets the store code for this day
        /// </summary>
        public string StoreCode
        {
            get { return storeCode; }
            set
            {
                storeCode = value;
                OnPropertyChanged(nameof(StoreCode));
            }
        }

        private string[] activityCodes;
        /// <summary>
        /// Gets or sets the activity codes for this day
        /// </summary>
        public string[] ActivityCodes
        {
            get { return activityCodes; }
            set
            {
                activityCodes = value;
                OnPropertyChanged(nameof(ActivityCodes));
            }
        }

        private List<ShiftSummary> summaries;
        /// <summary>
        /// Gets or sets the shift summaries for this day
        /// </summary>
        public  List<ShiftSummary> Summaries
        {
            get { return summaries; }
            set
            {
                summaries = value;
                OnPropertyChanged(nameof(Summaries));
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ScheduleDay()
        {
            // Every value starts empty rather than null so readers need no null checks; Day starts
            // at -1 until a caller sets it.
            DayName = "";
            Shift = "";
            Total = "";
            Day = -1;
            StoreCode = "";
            // Changing an element of this array or adding to the Summaries list raises no
            // notification; only assigning a new instance does.
            ActivityCodes = new string[0];
            Summaries = new List<ShiftSummary>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Pass the public property name, not the field name, so listeners can match the property
        /// that changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string prop)
        {
            // No handler can be attached while the constructor runs, so the null check lets those
            // setter calls pass without throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
    }
}
