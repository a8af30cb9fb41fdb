/*
 * Wraps a TimeCardItem so its values can be bound and edited, raising PropertyChanged when a
 * property changes. The constructor works out display strings for the date and the scheduled,
 * clocked and accepted times. It also wraps each break and absence of the item in a child instance
 * and adds up the paid minutes, and from version 1.1 on it copies the meal-penalty fields and
 * works out CanWaive. Many properties read and write the wrapped item directly, while the display
 * strings, totals and meal fields are copies held in fields and set once at construction.
 * BuildHoursSummary must be called on its own to fill HoursSummary, and the meal-waiver methods
 * map the integer codes 1, 2 and 3 to true, null and false.
 */
using ESS.services.Classes;
using DORLALIA.Services.Foundation.EmployeeManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

namespace ESSMobile.Components.TimeCards.Classes
{
    public class TimeCardItemData : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by OnPropertyChanged, which passes the name of the property whose setter called
        /// it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties
        #region Old ESS Windows Properties
        /// <summary>
        /// Set only in the constructor and never null after it: either the item passed in or a new
        /// empty TimeCardItem. Because it is shared with the caller, the pass-through setters below
        /// write straight into the caller's object.
        /// </summary>
        private readonly TimeCardItem timeCardItem;

        /// <summary>
        /// Pass-through setters compare with the wrapped item's current value first, so assigning
        /// the same value raises no event.
        /// </summary>
        public long TAReconciliationID
        {
            get { return timeCardItem.TAReconciliationID; }
            set
            {
                if (timeCardItem.TAReconciliationID != value)
                {
                    timeCardItem.TAReconciliationID = value;
                    OnPropertyChanged();
                }
            }
        }

        public int StoreID
        {
            get { return timeCardItem.StoreID; }
            set
            {
                if (timeCardItem.StoreID != value)
                {
                    timeCardItem.StoreID = value;
                    OnPropertyChanged();
                }
            }
        }

        public string StoreCode
        {
            get { return timeCardItem.StoreCode; }
            set
            {
                if (timeCardItem.StoreCode != value)
                {
                    timeCardItem.StoreCode = value;
                    OnPropertyChanged();
                }
            }
        }

        public int EmployeeID
        {
            get { return timeCardItem.EmployeeID; }
            set
            {
                if (timeCardItem.EmployeeID != value)
                {
                    timeCardItem.EmployeeID = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion Old ESS Windows Properties

        #region Mobile Props
        /// <summary>
        /// Holds the long day-and-month form when built with isMobile and the culture's short date
        /// pattern otherwise; see the constructor.
        /// </summary>
        private string date;
        public string Date
        {
            get { return date; }
            set
            {
                if (date != value)
                {
                    date = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Keeps the raw DateTime of the wrapped item next to the formatted strings, so callers can
        /// sort or compare without parsing text.
        /// </summary>
        private DateTime actualDate;
        public DateTime ActualDate
        {
            get { return actualDate; }
            set
            {
                if (actualDate != value)
                {
                    actualDate = value;
                    OnPropertyChanged();
                }
            }
        }

        private string fullDate;
        public string FullDate
        {
            get { return fullDate; }
            set
            {
                if (fullDate != value)
                {
                    fullDate = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// These strings are worked out once in the constructor from the wrapped item's start, end
        /// and break values. Later changes to BreakMinutes or other underlying values do not
        /// refresh them.
        /// </summary>
        private string scheduledInOut;
        private string clockInOut;
        private string acceptedInOut;
        private string unpaidBreakMinutes;

        /// <summary>
        /// Each element wraps one child TimeCardItem of the wrapped item, built with the same
        /// isMobile flag as the parent.
        /// </summary>
        private List<TimeCardItemData> breaks;
        private List<TimeCardItemData> absents;

        public string ScheduledInOut
        {
            get { return scheduledInOut; }
            set
            {
                if (scheduledInOut != value)
                {
                    scheduledInOut = value;
                    OnPropertyChanged();
                }
            }

        }
        public string ClockInOut
        {
            get { return clockInOut; }
            set
            {
                if (clockInOut != value)
                {
                    clockInOut = value;
                    OnPropertyChanged();
                }
            }

        }
        public string AcceptedInOut
        {
            get { return acceptedInOut; }
            set
            {
                if (acceptedInOut != value)
                {
                    acceptedInOut = value;
                    OnPropertyChanged();
                }
            }

        }
        public string UnpaidBreakMinutes
        {
            get { return unpaidBreakMinutes; }
            set
            {
                if (unpaidBreakMinutes != value)
                {
                    unpaidBreakMinutes = value;
                    OnPropertyChanged();
                }
            }

        }
        /// <summary>
        /// Unlike the other time strings, this one is not copied but read and written straight
        /// through to the wrapped item.
        /// </summary>
        public string AdditionalClocks
        {
            get { return timeCardItem.AdditionalClocks; }
            set
            {
                if (timeCardItem.AdditionalClocks != value)
                {
                    timeCardItem.AdditionalClocks = value;
                    OnPropertyChanged();
                }
            }

        }
        /// <summary>
        /// The setter compares list references, so adding or removing items in the current list
        /// raises no event; only assigning a different list does.
        /// </summary>
        public List<TimeCardItemData> Breaks
        {
            get { return breaks; }
            set
            {
                if (breaks != value)
                {
                    breaks = value;
                    OnPropertyChanged();
                }
            }
        }
        public List<TimeCardItemData> Absents
        {
            get { return absents; }
            set
            {
                if (absents != value)
                {
                    absents = value;
                    OnPropertyChanged();
                }
            }
        }



        /// <summary>
        /// Pass-through value; OriginalIsAcknowledged keeps the value seen at construction, so
        /// comparing the two shows whether it has been changed since.
        /// </summary>
        public bool? IsAcknowledged
        {
            get { return timeCardItem.IsAcknowledged; }
            set
            {
                if (timeCardItem.IsAcknowledged != value)
                {
                    timeCardItem.IsAcknowledged = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Filled by BuildHoursSummary; it stays whatever the wrapped item held until that method
        /// runs.
        /// </summary>
        public string HoursSummary
        {
            get { return timeCardItem.HoursSummary; }
            set
            {
                if (timeCardItem.HoursSummary != value)
                {
                    timeCardItem.HoursSummary = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Comment
        {
            get { return timeCardItem.Comment; }
            set
            {
                if (timeCardItem.Comment != value)
                {
                    timeCardItem.Comment = value;
                    OnPropertyChanged();
                }
            }
        }

        public string AcceptedBy
        {
            get { return timeCardItem.AcceptedBy; }
            set
            {
                if (timeCardItem.AcceptedBy != value)
                {
                    timeCardItem.AcceptedBy = value;
                    OnPropertyChanged();
                }
            }
        }

        public string AcknowledgementComment
        {
            get { return timeCardItem.AcknowledgementComment; }
            set
            {
                if (timeCardItem.AcknowledgementComment != value)
                {
                    timeCardItem.AcknowledgementComment = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsAutoReconciled
        {
            get { return timeCardItem.IsAutoReconciled; }
            set
            {
                if (timeCardItem.IsAutoReconciled != value)
                {
                    timeCardItem.IsAutoReconciled = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Changing any of these minute properties does not recompute TotalMinutes or HoursSummary;
        /// TotalMinutes stays at its constructor value.
        /// </summary>
        public int RegularMinutes
        {
            get { return timeCardItem.RegularMinutes; }
            set
            { 
                if (timeCardItem.RegularMinutes != value)
                {
                    timeCardItem.RegularMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        public int DailyOvertimeMinutes
        {
            get { return timeCardItem.DailyOvertimeMinutes; }
            set
            {
                if (timeCardItem.DailyOvertimeMinutes != value)
                {
                    timeCardItem.DailyOvertimeMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        public int WeeklyOvertimeMinutes
        {
            get { return timeCardItem.WeeklyOvertimeMinutes; }
            set
            {
                if (timeCardItem.WeeklyOvertimeMinutes != value)
                {
                    timeCardItem.WeeklyOvertimeMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        public int HolidayMinutes
        {
            get { return timeCardItem.HolidayMinutes; }
            set
            {
                if (timeCardItem.HolidayMinutes != value)
                {
                    timeCardItem.HolidayMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        public int PremiumMinutes
        {
            get { return timeCardItem.PremiumMinutes; }
            set
            {
                if (timeCardItem.PremiumMinutes != value)
                {
                    timeCardItem.PremiumMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        public int VacationMinutes
        {
            get { return timeCardItem.VacationMinutes; }
            set
            {
                if (timeCardItem.VacationMinutes != value)
                {
                    timeCardItem.VacationMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        public int SickMinutes
        {
            get { return timeCardItem.SickMinutes; }
            set
            {
                if (timeCardItem.SickMinutes != value)
                {
                    timeCardItem.SickMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        public int NPPaidMinutes
        {
            get { return timeCardItem.NPPaidMinutes; }
            set
            {
                if (timeCardItem.NPPaidMinutes != value)
                {
                    timeCardItem.NPPaidMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// BreakMinutes is not part of GetTotalMinutes, and its text form in UnpaidBreakMinutes is
        /// only set in the constructor.
        /// </summary>
        public int BreakMinutes
        {
            get { return timeCardItem.BreakMinutes; }
            set
            {
                if (timeCardItem.BreakMinutes != value)
                {
                    timeCardItem.BreakMinutes = value;
                    OnPropertyChanged();
                }
            }
        }



        /// <summary>
        /// Snapshot of IsAcknowledged taken in the constructor; null for an instance built without
        /// an item.
        /// </summary>
        private bool? originalIsAcknowledged;
        public bool? OriginalIsAcknowledged
        {
            get { return originalIsAcknowledged; }
            set
            {
                if (originalIsAcknowledged != value)
                {
                    originalIsAcknowledged = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Set once from GetTotalMinutes in the constructor, or 0 for an empty instance.
        /// </summary>
        private int totalMinutes;
        public int TotalMinutes
        {
            get { return totalMinutes; }
            set
            {
                if (totalMinutes != value)
                {
                    totalMinutes = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion Mobile Props

        #region ESS v1.1
        /// <summary>
        /// Local copies of the item's meal fields, filled only when the app version is 1.1 or
        /// higher; otherwise they keep their defaults of null, false, false and null.
        /// </summary>
        private int? mealPenalty;
        private bool meal1Penalty;
        private bool meal2Penalty;
        private bool? mealWaiver;

        /// <summary>
        /// These four setters raise PropertyChanged on every assignment, even when the value is the
        /// same, unlike the properties above.
        /// </summary>
        public int? MealPenatly
        {
            get { return mealPenalty; }
            set
            {
                mealPenalty = value;
                OnPropertyChanged();
            }
        }

        public bool Meal1Penalty
        {
            get { return meal1Penalty; }
            set
            {
                meal1Penalty = value;
                OnPropertyChanged();
            }
        }

        public bool Meal2Penalty
        {
            get { return meal2Penalty; }
            set
            {
                meal2Penalty = value;
                OnPropertyChanged();
            }
        }

        public bool? MealWaiver
        {
            get { return mealWaiver; }
            set
            {
                mealWaiver = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plain auto-properties that raise no change event. CanWaive is not recomputed when
        /// Meal1Penalty or Meal2Penalty change afterwards, so callers must set it again through
        /// CanWaiveMeal.
        /// </summary>
        public byte? ShiftID { get; set; }
        public bool CanWaive { get; set; }
        #endregion

        #endregion Properties

        #region Constructor
        /// <summary>
        /// With an item, builds every display field from it and wraps its breaks and absences
        /// recursively; with null, creates an empty TimeCardItem and sets every string to empty and
        /// every list to empty.
        /// </summary>
        public TimeCardItemData(TimeCardItem timeCardItem = null, bool isMobile = false)
        {
            if (timeCardItem != null)
            {
                this.timeCardItem = timeCardItem;
                actualDate = timeCardItem.Date;
                if (isMobile)
                {
                    // Day name followed by month name, two-digit day and four-digit year, in the
                    // current culture; FullDate below always uses this form, whatever isMobile is.
                    date = string.Format("{0} {1}", timeCardItem.Date.ToString("dddd"), timeCardItem.Date.ToString("MMMM dd, yyyy"));
                }
                else
                {
                    // "d" is the current culture's short date pattern.
                    date = timeCardItem.Date.ToString("d");
                }
                fullDate = string.Format("{0} {1}", timeCardItem.Date.ToString("dddd"), timeCardItem.Date.ToString("MMMM dd, yyyy"));
                // Both ends must be present for a range; if either is null the string is empty.
                scheduledInOut = GetInOutString(timeCardItem.ScheduledStart, timeCardItem.ScheduledEnd);
                clockInOut = GetInOutString(timeCardItem.ClockStart, timeCardItem.ClockEnd);
                // Equal accepted start and end with no non-productive paid, regular or premium
                // minutes is shown as the All_NA language string instead of a zero-length range.
                if (timeCardItem.AcceptedStart == timeCardItem.AcceptedEnd && 
                    timeCardItem.NPPaidMinutes == 0 && 
                    timeCardItem.RegularMinutes == 0 && 
                    timeCardItem.PremiumMinutes == 0)
                {
                    acceptedInOut = App.Singleton.LanguageStrings.All_NA;
                }
                else
                {
                    acceptedInOut = GetInOutString(timeCardItem.AcceptedStart, timeCardItem.AcceptedEnd);
                }
                unpaidBreakMinutes = HelperMethods.TotalMinutesToString(timeCardItem.BreakMinutes);
                breaks = new List<TimeCardItemData>();
                // Recursion: each child is a full TimeCardItemData, so its own Breaks and Absents
                // are wrapped the same way. Both lists on the item must be non-null, since Count
                // is read without a check.
                for (int i = 0; i < timeCardItem.Breaks.Count; i++)
                {
                    breaks.Add(new TimeCardItemData(timeCardItem.Breaks[i], isMobile));
                }
                absents = new List<TimeCardItemData>();
                for (int i = 0; i < timeCardItem.Absents.Count; i++)
                {
                    absents.Add(new TimeCardItemData(timeCardItem.Absents[i], isMobile));
                }

                originalIsAcknowledged = timeCardItem.IsAcknowledged;
                // Must follow the assignment of this.timeCardItem, because GetTotalMinutes reads
                // the minute properties, which read through to the wrapped item.
                totalMinutes = GetTotalMinutes();
                // Below version 1.1 the meal fields, ShiftID and CanWaive keep their defaults, so
                // CanWaive stays false.
                if (App.Singleton.Version >= 1.1)
                {
                    // These go through the property setters, which raise PropertyChanged; no
                    // handler can be attached during construction, so the null-conditional invoke
                    // does nothing.
                    MealPenatly = timeCardItem.MealPenalty;
                    Meal1Penalty = timeCardItem.Meal1Penalty;
                    Meal2Penalty = timeCardItem.Meal2Penalty;
                    MealWaiver = timeCardItem.MealWaiver;
                    ShiftID = timeCardItem.ShiftID;
                    // Has to run after Meal1Penalty and Meal2Penalty are set, since CanWaiveMeal
                    // reads those two properties.
                    CanWaive = CanWaiveMeal();
                }
            }
            else
            {
                // actualDate takes whatever Date a new TimeCardItem holds by default.
                this.timeCardItem = new TimeCardItem();
                actualDate = this.timeCardItem.Date;
                date = string.Empty;
                fullDate = string.Empty;
                scheduledInOut = string.Empty;
                clockInOut = string.Empty;
                acceptedInOut = string.Empty;
                unpaidBreakMinutes = string.Empty;

                breaks = new List<TimeCardItemData>();
                absents = new List<TimeCardItemData>();

                originalIsAcknowledged = null;
                totalMinutes = 0;

                // An empty instance gets 0 rather than null here. CanWaive is not assigned and
                // stays false.
                MealPenatly = 0;
                Meal1Penalty = false;
                Meal2Penalty = false;
                MealWaiver = null;
                ShiftID = null;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// CallerMemberName fills prop with the name of the calling setter's property, so setters
        /// call this with no argument.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string prop = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// time is minutes after midnight, added to today's date and shown in the culture's short
        /// time form. For example, 510 gives 8:30 in the morning, and values of 1440 or more roll
        /// into the next day's clock time, so 1500 shows as 1:00 in the morning.
        /// </summary>
        private string GetTimeString(int time)
        {
            DateTime date = DateTime.Now.Date;
            return date.AddMinutes(time).ToShortTimeString();
        }

        /// <summary>
        /// Joins the two formatted times with a hyphen; for example, 480 and 1020 give the 8:00 and
        /// 17:00 times in short time form, separated by "-".
        /// </summary>
        private string GetInOutString(short? inTime, short? outTime)
        {
            if (inTime != null && outTime != null)
            {
                return GetTimeString(inTime.Value) + "-" + GetTimeString(outTime.Value);
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds the eight paid-minute categories read through the pass-through properties;
        /// BreakMinutes is left out. For example, Regular 480 plus DailyOvertime 30 plus Sick 0
        /// gives 510.
        /// </summary>
        private int GetTotalMinutes()
        {
            return   0 +
                        RegularMinutes +
                        DailyOvertimeMinutes +
                        WeeklyOvertimeMinutes +
                        HolidayMinutes +
                        PremiumMinutes +
                        VacationMinutes +
                        SickMinutes +
                        NPPaidMinutes;
                        
        }
        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// Writes one "label: duration" line for each category with more than zero minutes, in a
        /// fixed order: regular, holiday, premium, daily overtime, weekly overtime, vacation, sick,
        /// non-productive paid. Lines are separated only between entries, so there is no trailing
        /// newline, and all-zero minutes give an empty string. Assigning through HoursSummary
        /// stores the result in the wrapped item and raises PropertyChanged if it changed. For
        /// example, Regular 480 and Premium 60 give two lines, regular first.
        /// </summary>
        public void BuildHoursSummary()
        {
            // The vacation and sick lines use these activities' names as labels; if a lookup
            // returns null, that category is skipped even when it has minutes.
            var vacAct = App.Singleton.FindActivity("VACATION");
            var sickAct = App.Singleton.FindActivity("SICK");
            var sb = new StringBuilder();

            // Becomes true after the first line is written, so later entries put a line break
            // before themselves and the first does not.
            var anyResult = false;
            if (timeCardItem.RegularMinutes > 0)
            {
                sb.AppendFormat("{0}: {1}", App.Singleton.LanguageStrings.Scheduler_Regular,
                                HelperMethods.TotalMinutesToString(timeCardItem.RegularMinutes));
                anyResult = true;
            }

            if (timeCardItem.HolidayMinutes > 0)
            {
                if (anyResult) sb.AppendLine();
                sb.AppendFormat("{0}: {1}", App.Singleton.LanguageStrings.StoreHours_Holiday,
                                HelperMethods.TotalMinutesToString(timeCardItem.HolidayMinutes));
                anyResult = true;
            }

            if (timeCardItem.PremiumMinutes > 0)
            {
                if (anyResult) sb.AppendLine();
                sb.AppendFormat("{0}: {1}", App.Singleton.LanguageStrings.Scheduler_Premium,
                                HelperMethods.TotalMinutesToString(timeCardItem.PremiumMinutes));
                anyResult = true;
            }

            if (timeCardItem.DailyOvertimeMinutes > 0)
            {
                if (anyResult) sb.AppendLine();
                sb.AppendFormat("{0}: {1}", App.Singleton.LanguageStrings.ESS_DailyOT,
                                HelperMethods.TotalMinutesToString(timeCardItem.DailyOvertimeMinutes));
                anyResult = true;
            }

            if (timeCardItem.WeeklyOvertimeMinutes > 0)
            {
                if (anyResult) sb.AppendLine();
                sb.AppendFormat("{0}: {1}", App.Singleton.LanguageStrings.ESS_WeeklyOT,
                                HelperMethods.TotalMinutesToString(timeCardItem.WeeklyOvertimeMinutes));
                anyResult = true;
            }

            // Both conditions are needed: positive minutes and a found activity whose Name gives
            // the label.
            if (timeCardItem.VacationMinutes > 0 && vacAct != null)
            {
                if (anyResult) sb.AppendLine();
                sb.AppendFormat("{0}: {1}", vacAct.Name, HelperMethods.TotalMinutesToString(timeCardItem.VacationMinutes));
                anyResult = true;
            }

            if (timeCardItem.SickMinutes > 0 && sickAct != null)
            {
                if (anyResult) sb.AppendLine();
                sb.AppendFormat("{0}: {1}", sickAct.Name, HelperMethods.TotalMinutesToString(timeCardItem.SickMinutes));
                anyResult = true;
            }

            if (timeCardItem.NPPaidMinutes > 0)
            {
                if (anyResult) sb.AppendLine();
                sb.AppendFormat("{0}: {1}", App.Singleton.LanguageStrings.Scheduler_NonProductivePaid,
                                HelperMethods.TotalMinutesToString(timeCardItem.NPPaidMinutes));
                anyResult = true;
            }

            HoursSummary = sb.ToString();
        }

        /// <summary>
        /// Code 1 matches true, 2 matches null and 3 matches false; any other code returns false
        /// whatever MealWaiver holds.
        /// </summary>
        public bool IsSameMealWaiverValue(int value)
        {
            if (value == 3 && this.MealWaiver == false)
            {
                return true;
            }
            else if (value == 1 && this.MealWaiver == true)
            {
                return true;
            }
            else if (value == 2 && this.MealWaiver == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same mapping as IsSameMealWaiverValue, so calling that first can skip a
        /// needless update. Any other code leaves MealWaiver as it is, while a matching code always
        /// raises PropertyChanged, even when the value is the same.
        /// </summary>
        public void UpdateMealWaiverValue(int value)
        {
            if (value == 3)
            {
                MealWaiver = false;
            }
            else if (value == 1)
            {
                MealWaiver = true;
            }
            else if (value == 2)
            {
                MealWaiver = null;
            }
        }

        /// <summary>
        /// True only when exactly one of the two meal penalties is set: both set returns false, and
        /// neither set returns false.
        /// </summary>
        public bool CanWaiveMeal()
        {
            if (Meal1Penalty && Meal2Penalty)
            {
                return false;
            }
            else if (Meal1Penalty || Meal2Penalty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
