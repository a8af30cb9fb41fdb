/*
 * Models report schedules and their parts for storage and TypeScript export. ReportSchedule is the
 * full form: its constructor parses comma-separated day and time-slot strings into lists.
 * UpdateTimesOfDay then expands those lists into ScheduleDateInfo entries, converting each slot
 * from the schedule's own time zone into a given zone when the two differ. ContainsDayOfWeek
 * queries those entries, so it must run after UpdateTimesOfDay. ReportScheduleInfo is a lighter
 * summary that keeps only the first slot, as a DateTime, while ReportScheduleRecipient and
 * ScheduledReport describe who receives a schedule and which reports it runs.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using T4TS;

namespace DORLALIA.Services.Foundation.Reporting
{
    /// <summary>
    /// Built either empty with defaults or from stored values; DaysOfWeek and TimesOfDay are
    /// replaced whole by the Add methods, and ScheduleDateInfos is rebuilt whole by
    /// UpdateTimesOfDay.
    /// </summary>
    [TypeScriptInterface]
    public class ReportSchedule
    {
        #region Fields
        private int reportScheduleID;
        private string name;
        private byte frequency;
        private byte fileFormat;
        private byte? periodFrequency;
        private byte? calendarDay;
        private byte? calendarInterval;
        private DateTime startDate;
        private ReportScheduleTypes reportType;
        private int? reportGroupID;
        private bool? includeFooter;
        private List<DayOfWeek> daysOfWeek;
        /// <summary>
        /// Derived list: emptied and refilled by every UpdateTimesOfDay call and read only by
        /// ContainsDayOfWeek; the constructors leave it empty.
        /// </summary>
        private List<ScheduleDateInfo> scheduleDateInfos;
        /// <summary>
        /// Slots are minutes after midnight, as BuildServerDateTime and ReportScheduleInfo read
        /// them: 480 is 08:00 and 1020 is 17:00.
        /// </summary>
        private List<short> timesOfDay;
        private List<ReportScheduleRecipient> recipients;
        private List<ScheduledReport> scheduledReports;
        private double width;
        private double height;
        /// <summary>
        /// A non-zero value here makes UpdateTimesOfDay ignore daysOfWeek and build entries on the
        /// current weekday instead.
        /// </summary>
        private short? daysAfterPayPeriodEnds;
        /// <summary>
        /// The schedule's own time zone ID, looked up with TimeZoneInfo.FindSystemTimeZoneById;
        /// null or empty means slots are taken as they are, with no conversion.
        /// </summary>
        private string timeZone;
        #endregion

        #region Properties
        public int ReportScheduleID
        {
            get { return reportScheduleID; }
            set { reportScheduleID = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public byte FileFormat
        {
            get { return fileFormat; }
            set { fileFormat = value; }
        }

        public byte Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        public byte? PeriodFrequency
        {
            get { return periodFrequency; }
            set { periodFrequency = value; }
        }

        public byte? CalendarDay 
        {
            get { return calendarDay; }
            set { calendarDay = value; }
        }

        public byte? CalendarInterval
        {
            get { return calendarInterval; }
            set { calendarInterval = value; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// Assigning a new list does not refresh ScheduleDateInfos; UpdateTimesOfDay must run again
        /// for ContainsDayOfWeek to see the change.
        /// </summary>
        public List<DayOfWeek> DaysOfWeek
        {
            get { return daysOfWeek; }
            set { daysOfWeek = value; }
        }
        /// <summary>
        /// Left out of the generated TypeScript interface, so only the raw days and slots are
        /// exported.
        /// </summary>
        [TypeScriptMember(Ignore = true)]
        public List<ScheduleDateInfo> ScheduleDateInfos
        {
            get { return scheduleDateInfos; }
            set { scheduleDateInfos = value; }
        }
        /// <summary>
        /// Like DaysOfWeek, replacing this list leaves ScheduleDateInfos stale until
        /// UpdateTimesOfDay runs.
        /// </summary>
        public List<short> TimesOfDay
        {
            get { return timesOfDay; }
            set { timesOfDay = value; }
        }

        /// <summary>
        /// Exposed as Type but backed by the reportType field.
        /// </summary>
        public ReportScheduleTypes Type 
        {
            get { return reportType; }
            set { reportType = value; }
        }

        public int? ReportGroupID
        {
            get { return reportGroupID; }
            set { reportGroupID = value; }
        }

        public bool? IncludeFooter 
        {
            get { return includeFooter; }
            set { includeFooter = value; }
        }
        public List<ReportScheduleRecipient> Recipients
        {
            get { return recipients; }
            set { recipients = value; }
        }

        public List<ScheduledReport> ScheduledReports
        {
            get { return scheduledReports; }
            set { scheduledReports = value; }
        }

        /// <summary>
        /// Neither constructor assigns width or height, so both start at 0.
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// PaperSize and Portrait have no backing fields in the list above and start at 0 and
        /// false.
        /// </summary>
        public int PaperSize { get; set; }
            
        public bool Portrait { get; set; }
            
        public short? DaysAfterPayPeriodEnds
        {
            get { return daysAfterPayPeriodEnds; }
            set { daysAfterPayPeriodEnds = value; }
        }
        
        /// <summary>
        /// Changing the zone changes which branch UpdateTimesOfDay takes and what it converts;
        /// rerun it afterwards.
        /// </summary>
        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Defaults: ID -1, start date today, type Email, footer on, every list empty and no time
        /// zone, so UpdateTimesOfDay yields no entries until days and slots are added.
        /// </summary>
        public ReportSchedule()
        {
            reportScheduleID = -1;
            name = null;
            fileFormat = 0;
            frequency = 0;
            periodFrequency = null;
            calendarDay = null;
            calendarInterval = null;
            startDate = DateTime.Today;
            daysOfWeek = new List<DayOfWeek>();
            scheduleDateInfos = new List<ScheduleDateInfo>();
            timesOfDay = new List<short>();
            recipients = new List<ReportScheduleRecipient>();
            scheduledReports = new List<ScheduledReport>();
            reportType = ReportScheduleTypes.Email;
            reportGroupID = null;
            includeFooter = true;
            daysAfterPayPeriodEnds = null;
            timeZone = null;
        }

        /// <summary>
        /// Builds a schedule from stored values: days and slots arrive as comma-separated strings
        /// and the report type as a raw byte; Width, Height, PaperSize and Portrait keep their type
        /// defaults.
        /// </summary>
        public ReportSchedule(int reportScheduleID, string name, byte fileFormat, byte frequency, byte? periodFrequency, byte? calendarDay, byte? calendarInterval, DateTime startDate,
            string daysOfWeek, string timesOfDay, byte reportType, int? reportGroupID, bool? includeFooter, short? daysAfterPayPeriodEnds, string timeZone)
        {
            this.reportScheduleID = reportScheduleID;
            this.name = name;
            this.fileFormat = fileFormat;
            this.frequency = frequency;
            this.periodFrequency = periodFrequency;
            this.calendarDay = calendarDay;
            this.calendarInterval = calendarInterval;
            this.startDate = startDate;
            // The two calls below create the lists themselves. scheduleDateInfos starts empty and
            // is filled by UpdateTimesOfDay.
            scheduleDateInfos = new List<ScheduleDateInfo>();
            AddDaysOfWeek(daysOfWeek);
            AddTimesOfDay(timesOfDay);
            recipients = new List<ReportScheduleRecipient>();
            scheduledReports = new List<ScheduledReport>();
            // The cast accepts any byte, so a value with no named ReportScheduleTypes member
            // passes through unchanged.
            this.reportType = (ReportScheduleTypes)reportType;
            this.reportGroupID = reportGroupID;
            this.includeFooter = includeFooter;
            this.daysAfterPayPeriodEnds = daysAfterPayPeriodEnds;
            this.timeZone = timeZone;
        }
        #endregion

        #region methods
        /// <summary>
        /// Replaces daysOfWeek with the days parsed from a comma-separated list of numbers, where 0
        /// is Sunday as in DayOfWeek. Entries that fail byte parsing, such as 'x' or '-1', are
        /// skipped and duplicates are kept; '1,3,x,5' yields Monday, Wednesday, Friday. Null or
        /// empty input leaves an empty list.
        /// </summary>
        public void AddDaysOfWeek(string daysOfWeekString)
        {
            daysOfWeek = new List<DayOfWeek>();
            if (!string.IsNullOrEmpty(daysOfWeekString))
            {
                // split comma-delemited string into int array
                string[] numbers = daysOfWeekString.Split(',');
                byte day;
                foreach (string s in numbers)
                    if (byte.TryParse(s, out day))
                        daysOfWeek.Add((DayOfWeek)day);
            }
        }

        /// <summary>
        /// Replaces timesOfDay with the minute slots parsed from a comma-separated string. Entries
        /// that fail short parsing or exceed its range are dropped, negatives that parse are kept,
        /// and null or empty input gives an empty list; '480,abc,1020' gives 480 and 1020.
        /// </summary>
        public void AddTimesOfDay(string timesOfDayString)
        {
            timesOfDay = new List<short>();
            if (!string.IsNullOrEmpty(timesOfDayString))
            {
                // split comma-delemited string into int array
                string[] numbers = timesOfDayString.Split(',');
                short time;
                foreach (string s in numbers)
                    if (short.TryParse(s, out time))
                        timesOfDay.Add(time);
            }
        }
        /// <summary>
        /// Updates Time of day based on the timezone of the tenant.
        /// </summary>
        /// <param name="tenantTimeZone"></param>
        public void UpdateTimesOfDay(TimeZoneInfo tenantTimeZone)
        {
            // Clearing first means each call rebuilds the full set from the current days, slots
            // and zone instead of appending to entries from an earlier call.
            scheduleDateInfos.Clear();
            // No conversion is done when the schedule has no zone or its zone string equals the
            // given zone's StandardName; the lookup in BuildServerDateTime uses the same string as
            // an ID. tenantTimeZone is dereferenced only when timeZone is non-empty, so null is
            // accepted only when timeZone is null or empty.
            if (string.IsNullOrEmpty(timeZone) || tenantTimeZone.StandardName == timeZone)
            {
                // Every day is paired with every slot: 2 days and 3 slots give 6 entries, ordered
                // by day and then by slot.
                foreach (var day in daysOfWeek)
                {
                    foreach (var slot in timesOfDay)
                        scheduleDateInfos.Add(new ScheduleDateInfo(day, slot));
                }
            }
            else
            {
                // With no days-after-pay-period value, or 0, the weekly days drive the entries;
                // with any other value only the slots are used.
                if (this.DaysAfterPayPeriodEnds == null || this.DaysAfterPayPeriodEnds.Value == 0)
                {
                    for (int j = 0; j < daysOfWeek.Count; j++)
                    {
                        for (int i = 0; i < timesOfDay.Count; i++)
                        {
                            // Copies go in by ref so BuildServerDateTime can shift them, while the
                            // unconverted day and slot from the lists are stored beside the
                            // converted pair.
                            var serverDay = daysOfWeek[j];
                            var serverTimeSlot = timesOfDay[i];
                            this.BuildServerDateTime(tenantTimeZone, ref serverDay, ref serverTimeSlot);
                            scheduleDateInfos.Add(new ScheduleDateInfo(daysOfWeek[j], timesOfDay[i], serverDay, serverTimeSlot));
                        }
                    }
                }
                
                else
                {
                    // daysOfWeek is ignored here: one entry is built per slot on the current local
                    // weekday, so the result depends on the day this method runs.
                    for (int i = 0; i < timesOfDay.Count; i++)
                    {
                        DayOfWeek serverDay = DateTime.Now.Date.DayOfWeek;
                        short serverTimeSlot = timesOfDay[i];
                        this.BuildServerDateTime(tenantTimeZone, ref serverDay, ref serverTimeSlot);
                        scheduleDateInfos.Add(new ScheduleDateInfo(DateTime.Now.Date.DayOfWeek, timesOfDay[i], serverDay, serverTimeSlot));
                    }
                }
            }
        }

        /// <summary>
        /// Converts one day and minute slot from the schedule's own zone (this.timeZone) into
        /// tenantTimeZone, writing the result back through the ref parameters. The slot is placed
        /// on today's date, so the offsets, including any daylight-saving shift, are those in
        /// effect today. FindSystemTimeZoneById throws for an ID the system does not know. Example:
        /// with the source zone five hours behind the target, Monday slot 1380 (23:00) becomes
        /// 04:00 the next day, so the day becomes Tuesday and the slot 240.
        /// </summary>
        private void BuildServerDateTime(TimeZoneInfo tenantTimeZone, ref DayOfWeek dayOfWeek, ref short slot)
        {
            var tenant = TimeZoneInfo.FindSystemTimeZoneById(this.timeZone);
            if (tenant != null)
            {
                var recurrDate = DateTime.Now.Date.AddMinutes(slot);
                // DateTime.Now.Date has Kind Local, and ConvertTime rejects a Local value whose
                // source zone is not the local zone, so the kind is cleared to make the looked-up
                // zone the source.
                recurrDate = DateTime.SpecifyKind(recurrDate, DateTimeKind.Unspecified);
                var schDate = recurrDate.Date;
                var serverDateTimewindowStartTime = TimeZoneInfo.ConvertTime(recurrDate, tenant, tenantTimeZone);

                // A date change of one day either way moves the weekday with wrap-around; adding 6
                // mod 7 steps back one, so Sunday (0) becomes Saturday (6).
                if (serverDateTimewindowStartTime.Date > schDate)
                    dayOfWeek = (DayOfWeek)(((int)dayOfWeek + 1) % 7);
                else if (serverDateTimewindowStartTime.Date < schDate)
                    dayOfWeek = (DayOfWeek)(((int)dayOfWeek + 6) % 7);
                // TimeOfDay is under 24 hours, so TotalMinutes stays below 1440 and fits in a
                // short.
                slot = (short)serverDateTimewindowStartTime.TimeOfDay.TotalMinutes;
            }
        }

        /// <summary>
        /// Checks by linear scan whether any built entry has the given ServerDayOfWeek. It compares
        /// converted days rather than the DaysOfWeek list, and it returns false until
        /// UpdateTimesOfDay has filled ScheduleDateInfos.
        /// </summary>
        public bool ContainsDayOfWeek(DayOfWeek dayOfWeek)
        {
            foreach (var i in scheduleDateInfos)
            {
                if (i.ServerDayOfWeek == dayOfWeek)
                    return true;
            }
            return false;
        }
        
        #endregion
    }
    
    /// <summary>
    /// Lighter view of a schedule: the report type stays a raw byte, the start date is optional,
    /// and the slots are reduced to Time1; there is no day list and no time zone conversion.
    /// </summary>
    [TypeScriptInterface]
    public class ReportScheduleInfo
    {
        #region Fields
        private int reportScheduleID;
        private string name;
        private byte frequency;
        /// <summary>
        /// Neither constructor assigns fileFormat, so FileFormat stays 0 unless it is set later.
        /// </summary>
        private byte fileFormat;
        private byte? periodFrequency;
        private byte? calendarDay;
        private byte? calendarInterval;
        private DateTime? startDate;
        /// <summary>
        /// The first slot as a time on 1900-01-01, or DateTime.MinValue when there is none.
        /// </summary>
        private DateTime time1;
        private byte reportType;
        private int? reportGroupID;
        private List<ReportScheduleRecipient> recipients;
        private short? daysAfterPayPeriodEnds;
        private string timeZone;
        #endregion

        #region Properties
        public int ReportScheduleID
        {
            get { return reportScheduleID; }
            set { reportScheduleID = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public byte Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        public byte? PeriodFrequency
        {
            get { return periodFrequency; }
            set { periodFrequency = value; }
        }

        public byte? CalendarDay
        {
            get { return calendarDay; }
            set { calendarDay = value; }
        }

        public byte? CalendarInterval
        {
            get { return calendarInterval; }
            set { calendarInterval = value; }
        }

        public DateTime? StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime Time1
        {
            get { return time1; }
            set { time1 = value; }
        }

        public byte FileFormat
        {
            get { return fileFormat; }
            set { fileFormat = value; }
        }

        public byte Type
        {
            get { return reportType; }
            set { reportType = value; }
        }

        public int? ReportGroupID
        {
            get { return reportGroupID; }
            set { reportGroupID = value; }
        }

        public short? DaysAfterPayPeriodEnds
        {
            get { return daysAfterPayPeriodEnds; }
            set { daysAfterPayPeriodEnds = value; }
        }

        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }
        
        public List<ReportScheduleRecipient> Recipients
        {
            get { return recipients; }
            set { recipients = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Defaults follow ReportSchedule, except that the start date is null and Time1 is
        /// DateTime.MinValue.
        /// </summary>
        public ReportScheduleInfo()
        {
            reportScheduleID = -1;
            name = null;
            frequency = 0;
            periodFrequency = null;
            calendarDay = null;
            calendarInterval = null;
            startDate = null;
            time1 = DateTime.MinValue;
            reportType = 0;
            reportGroupID = null;
            daysAfterPayPeriodEnds = null;
            timeZone = null;
            recipients = new List<ReportScheduleRecipient>();
        }

        /// <summary>
        /// Takes the slots as the same comma-separated string ReportSchedule uses, but keeps only
        /// the first one through GetFirstTimeOfDay.
        /// </summary>
        public ReportScheduleInfo(int reportScheduleID, string name, byte frequency, byte? periodFrequency, byte? calendarDay, byte? calendarInterval, DateTime? startDate,
            string timesOfDay, byte reportType, int? reportGroupID, short? daysAfterPayPeriodEnds, string timeZone)
        {
            this.reportScheduleID = reportScheduleID;
            this.name = name;
            this.frequency = frequency;
            this.periodFrequency = periodFrequency;
            this.calendarDay = calendarDay;
            this.calendarInterval = calendarInterval;
            this.startDate = startDate;
            time1 = GetFirstTimeOfDay(timesOfDay);
            this.reportType = reportType;
            this.reportGroupID = reportGroupID;
            this.daysAfterPayPeriodEnds = daysAfterPayPeriodEnds;
            this.timeZone = timeZone;
            recipients = new List<ReportScheduleRecipient>();
        }
        #endregion

        #region methods
        /// <summary>
        /// Convert a string of times (in slots) to time for the first time in the list
        /// </summary>
        /// <param name="timesOfDay"></param>
        private DateTime GetFirstTimeOfDay(string timesOfDay)
        {
            // Only the first entry is read: '540,600' gives 1900-01-01 09:00, while ',540' gives
            // DateTime.MinValue because the first entry is empty; later entries are never tried.
            if (!string.IsNullOrEmpty(timesOfDay))
            {
                // split comma-delemited string into int array
                string[] numbers = timesOfDay.Split(',');
                if (numbers != null && numbers.Length != 0 )
                {
                    // The minutes are added to midnight of 1900-01-01, so a slot of 1440 or more
                    // rolls into a later day and a negative one into 1899.
                    DateTime min = new DateTime(1900, 1, 1);
                    short time;
                    if (short.TryParse(numbers[0], out time))
                        return min.AddMinutes(time);
                }           
            }
            return DateTime.MinValue;
        }
        #endregion
    }

    /// <summary>
    /// One recipient of a schedule, either a single entry or a group according to IsGroup; the
    /// default constructor gives ID -1.
    /// </summary>
    [TypeScriptInterface]
    public class ReportScheduleRecipient
    {
        #region Fields
        private int recipientID;
        private string name;
        private bool isGroup;
        #endregion

        #region Properties
        public int RecipientID 
        {
            get { return recipientID; }
            set { recipientID = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsGroup
        {
            get { return isGroup; }
            set { isGroup = value; }
        }
        #endregion

        #region Constructors
        public ReportScheduleRecipient()
        {
            recipientID = -1;
            name = null;
            isGroup = false;
        }

        public ReportScheduleRecipient(int recipientID, string name, bool isGroup)
        {
            this.recipientID = recipientID;
            this.name = name; 
            this.isGroup = isGroup;
        }
        #endregion
    }

    /// <summary>
    /// One report run by a schedule, linked back by ReportScheduleID, with its location, store,
    /// attribute, date range, currency and order settings and the report it runs in Report or
    /// TAReport.
    /// </summary>
    [TypeScriptInterface]
    public class ScheduledReport
    {
        #region Fields
        private int scheduledReportID;
        private int reportScheduleID;
        private int? locationID;
        private int? storeID;
        private int? storeAttributeID;
        private byte? dateRangeType;
        private DateTime? startDate;
        private DateTime? endDate;
        private ReportLocationFilters reportFilter;
        private int? currencyID;
        private byte displayOrder;
        private Report report;
        private TAReport taReport;
        #endregion

        #region Properties
        public int ScheduledReportID
        {
            get { return scheduledReportID; }
            set { scheduledReportID = value; }
        }
        public int ReportScheduleID 
        {
            get { return reportScheduleID; }
            set { reportScheduleID = value; }
        }

        public int? LocationID
        {
            get { return locationID; }
            set { locationID = value; }

        }

        public int? StoreID
        {
            get { return storeID; }
            set { storeID = value; }
        }

        public int? StoreAttributeID
        {
            get { return storeAttributeID; }
            set { storeAttributeID = value; }
        }
                
        public byte? DateRangeType 
        {
            get { return dateRangeType; }
            set { dateRangeType = value; }
        }

        public DateTime? StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime? EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public ReportLocationFilters ReportFilter
        {
            get { return reportFilter; }
            set { reportFilter = value; }
        }

        public int? CurrencyID
        {
            get { return currencyID; }
            set { currencyID = value; }
        }

        public byte DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }

        public Report Report
        {
            get { return report; }
            set { report = value; }
        }

        public TAReport TAReport
        {
            get { return taReport; }
            set { taReport = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Defaults: both IDs -1, no location, store or dates, filter ByLocationAccess, display
        /// order 0, and neither Report nor TAReport set.
        /// </summary>
        public ScheduledReport()
        {
            scheduledReportID = -1;
            reportScheduleID = -1;
            locationID = null;
            storeID = null;
            storeAttributeID = null;
            dateRangeType = null;
            startDate = null;
            endDate = null;
            reportFilter = ReportLocationFilters.ByLocationAccess;
            currencyID = null;
            displayOrder = 0;
            report = null;
            taReport = null;
        }

        /// <summary>
        /// Receives only a report ID, so it creates a new Report with just ReportID assigned;
        /// TAReport stays null.
        /// </summary>
        public ScheduledReport(int scheduledReportID, int reportScheduleID, int reportID, int? locationID,
            int? storeID, int? storeAttributeID, byte? dateRangeType, DateTime? startDate, DateTime? endDate,
            ReportLocationFilters reportFilter, int? currencyID, byte displayOrder)
        {
            this.scheduledReportID = scheduledReportID;
            this.reportScheduleID = reportScheduleID;
            this.locationID = locationID;
            this.storeID = storeID;
            this.storeAttributeID = storeAttributeID;
            this.dateRangeType = dateRangeType;
            this.startDate = startDate;
            this.endDate = endDate;
            this.reportFilter = reportFilter;
            this.currencyID = currencyID;
            this.displayOrder = displayOrder;
            report = new Report();
            report.ReportID = reportID;
            taReport = null;
        }
        #endregion
    }
}
