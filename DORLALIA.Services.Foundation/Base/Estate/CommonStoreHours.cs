/*
 * Holds one day's store hours as a plain settable record, marked with the T4TS TypeScriptInterface
 * attribute like most records here. There is no constructor, so every nullable member starts as
 * null and DayOfWeek starts as default(DayOfWeek), which is Sunday. Some setters assign directly
 * and others compare first, but both kinds leave the field equal to the assigned value.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Class to hold the common store hours
    /// </summary>
    [TypeScriptInterface]
    public class CommonStoreHours
    {
        /// <summary>
        /// Not nullable, unlike every other member, so a new instance reports Sunday rather than
        /// having no day at all.
        /// </summary>
        private System.DayOfWeek dayOfWeek;
        /// <summary>
        /// Day Of Week
        /// </summary>
        public System.DayOfWeek DayOfWeek
        {
            get
            {
                return dayOfWeek;
            }
            set
            {
                dayOfWeek = value;
            }
        }

        /// <summary>
        /// Nothing initializes this, so it reads null until a caller assigns it.
        /// </summary>
        private short? opening;
        /// <summary>
        /// Opening
        /// </summary>
        public short? Opening
        {
            get
            {
                return opening;
            }
            set
            {
                // The != on short? is lifted: null against null counts as equal and skips the
                // write, and null against a number counts as different, so after the setter runs
                // the field always equals value.
                if (this.opening != value)
                {
                    this.opening = value;
                }
            }
        }

        private short? closing;
        /// <summary>
        /// Closing
        /// </summary>
        public short? Closing
        {
            get
            {
                return closing;
            }
            set
            {
                if (this.closing != value)
                    this.closing = value;
            }
        }

        private bool? isClosed;
        /// <summary>
        /// IsClosed
        /// </summary>
        public bool? IsClosed
        {
            get
            {
                return isClosed;
            }
            set
            {
                if (isClosed != value)
                    isClosed = value;
            }
        }

        private bool? isDefault;
        /// <summary>
        /// IsDefault
        /// </summary>
        public bool? IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                isDefault = value;
            }
        }

        private bool? isHoliday;
        /// <summary>
        /// IsHoliday
        /// </summary>
        public bool? IsHoliday
        {
            get
            {
                return isHoliday;
            }
            set
            {
                if (isHoliday != value)
                    isHoliday = value;
            }
        }

        /// <summary>
        /// The only double here; like the rest it stays null until set, so readers must handle the
        /// missing case before multiplying with it.
        /// </summary>
        private double? holidayMultiplier;
        /// <summary>
        /// HolidayMultiplier
        /// </summary>
        public double? HolidayMultiplier
        {
            get
            {
                return holidayMultiplier;
            }
            set
            {
                if (holidayMultiplier != value)
                    holidayMultiplier = value;
            }
        }

        private bool? timeOffNotAllowed;
        /// <summary>
        /// TimeOffNotAllowed
        /// </summary>
        public bool? TimeOffNotAllowed
        {
            get
            {
                return timeOffNotAllowed;
            }
            set
            {
                if (timeOffNotAllowed != value)
                    timeOffNotAllowed = value;
            }
        }
    }
}
