/*
 * Plain data carriers for employee-management records: shift meal waivers, slot traffic, store
 * reforecast figures, dashboard totals and charts, employee decisions, reconciliation flags,
 * report definitions and time-off requests. Each class carries TypeScriptInterface from T4TS, so
 * its public properties are also exported as TypeScript interfaces and a rename here changes that
 * contract too. Many classes mirror table rows, with the column type noted beside each field, and
 * their constructors set marker defaults such as -1 ids and DateTime.MinValue dates. Almost no
 * behaviour lives here: TAReconciliationReasons has a copy constructor and TAReport.GetFieldCount
 * counts a report's output fields.
 */
using System;
using System.Collections.Generic;

using T4TS;

using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
  /// <summary>
  /// One row per store, employee, business date and shift; Meal1 is a plain bool but Meal2 is
  /// nullable to match its bit NULL column.
  /// </summary>
  [TypeScriptInterface]
  public class ShiftMealWaiver
  {
    // table columns
    private int storeID;  // int NOT NULL
    private int employeeID;  // int NOT NULL
    private DateTime businessDate;  // datetime NOT NULL
    private byte shift;  // tinyint NOT NULL
    private bool meal1;  // bit NOT NULL
    /// <summary>
    /// Null here means the nullable column held no value, which is distinct from false; the
    /// constructor starts it at null.
    /// </summary>
    private bool? meal2;  // bit NULL

    #region public properties

    public int StoreID { get { return storeID; } set { storeID = value; } }

    public int EmployeeID { get { return employeeID; } set { employeeID = value; } }

    public DateTime BusinessDate { get { return businessDate; } set { businessDate = value; } }

    public byte Shift { get { return shift; } set { shift = value; } }

    public bool Meal1 { get { return meal1; } set { meal1 = value; } }

    public bool? Meal2 { get { return meal2; } set { meal2 = value; } }

    #endregion

    #region constructor and public methods

    /// <summary>
    /// Ids start at -1 as a "not set" marker, so check for -1 rather than 0. DateTime.MinValue is
    /// the same value as default(DateTime), so the date marker cannot be told apart from an
    /// untouched field.
    /// </summary>
    public ShiftMealWaiver()
    {
      storeID = -1;
      employeeID = -1;
      businessDate = DateTime.MinValue;
      shift = 0;
      meal1 = false;
      meal2 = null;
    }

    #endregion
  }

  /// <summary>
  /// Has no constructor, so a new instance has DayOfWeek.Sunday (enum value 0), Slot 0 and Traffic
  /// 0.0.
  /// </summary>
  [TypeScriptInterface]
  public class SlotTraffic
  {
    public DayOfWeek DayOfWeek { get; set; }
    public short Slot { get; set; }
    public double Traffic { get; set; }
  }

  /// <summary>
  /// Most figures are held as strings, so any arithmetic on them needs parsing first. Only
  /// ReforecastHours and ReforecastDays are numeric.
  /// </summary>
  [TypeScriptInterface]
  public  class StoresReforecastInfo
  {
    private int storeID;
    private string storeName;
    private string salesTrend;
    private string targetSales;
    private string projectedSales;
    private string projectedVariance;
    private string scheduledSalesPerHour;
    private string scheduledSellingHours;
    private string scheduledPeoplePerOpenHour;
    private double reforecastHours;
    private bool exclude;
    private string previousReforecast;
    private bool hasRunRecCov;
    private bool meetsSalesThreshold;
    /// <summary>
    /// The constructor allocates this with length 7. The setter accepts any array, including null
    /// or one of another length, so readers should not assume seven entries.
    /// </summary>
    private double[] reforecastDays;
    /// <summary>
    /// The constructor never assigns this field, so it starts false, while meetsSalesThreshold is
    /// set to start true.
    /// </summary>
    private bool meetsHoursThreshold;
    private bool hasDepartments;

    public int StoreID { get { return storeID; } set { storeID = value; } }
    public string StoreName { get { return storeName; } set { storeName = value; } }
    public string SalesTrend { get { return salesTrend; } set { salesTrend = value; } }
    public string TargetSales { get { return targetSales; } set { targetSales = value; } }
    public string ProjectedSales { get { return projectedSales; } set { projectedSales = value; } }
    public string ProjectedVariance { get { return projectedVariance; } set { projectedVariance = value; } }
    public string ScheduledSalesPerHour { get { return scheduledSalesPerHour; } set { scheduledSalesPerHour = value; } }
    public string ScheduledSellingHours { get { return scheduledSellingHours; } set { scheduledSellingHours = value; } }
    public string ScheduledPeoplePerOpenHour { get { return scheduledPeoplePerOpenHour; } set { scheduledPeoplePerOpenHour = value; } }
    public double ReforecastHours { get { return reforecastHours; } set { reforecastHours = value; } }
    public bool Exclude { get { return exclude; } set { exclude = value; } }
    public string PreviousReforecast { get { return previousReforecast; } set { previousReforecast = value; } }
    public bool HasRunRecCov { get { return hasRunRecCov; } set { hasRunRecCov = value; } }
    public bool MeetsSalesThreshold { get { return meetsSalesThreshold; } set { meetsSalesThreshold = value; } }
    public double[] ReforecastDays { get { return reforecastDays; } set { reforecastDays = value; } }
    public bool MeetsHoursThreshold { get { return meetsHoursThreshold; } set { meetsHoursThreshold = value; } }
    public bool HasDepartments { get { return hasDepartments; } set { hasDepartments = value; } }

    /// <summary>
    /// String fields start as empty strings rather than null, so they can be concatenated or
    /// displayed without null checks. The exception is previousReforecast, which starts as "N".
    /// </summary>
    public StoresReforecastInfo()
    {
      storeID = -1;
      storeName = "";
      salesTrend = "";
      targetSales = "";
      projectedSales = "";
      projectedVariance = "";
      scheduledSalesPerHour = "";
      scheduledSellingHours = "";
      scheduledPeoplePerOpenHour = "";
      reforecastHours = 0;
      exclude = false;
      previousReforecast = "N";
      hasRunRecCov = false;
      meetsSalesThreshold = true;
      reforecastDays = new double[7];
      hasDepartments = false;
    }
  }

  /// <summary>
  /// Wraps a single job title id. The empty constructor leaves jobTitleId at 0, unlike the -1
  /// marker used elsewhere in this file.
  /// </summary>
  [TypeScriptInterface]
  public class TADeniedJobTitles
  {
    // table columns
    private int jobTitleId;  // int  NOT NULL 

    #region public properties

    public int JobTitleId { get { return jobTitleId; } set { jobTitleId = value; } }

    #endregion

    #region constructor and public methods

    public TADeniedJobTitles()
    {
    }

    #endregion
  }

  /// <summary>
  /// The comment text starts as null even though its column is NOT NULL, so it must be assigned
  /// before the row is written.
  /// </summary>
  [TypeScriptInterface]
  public class TAComment
  {
    // table columns
    private int employeeID;  // int NOT NULL
    private DateTime date;  // datetime NOT NULL
    private string comment;  // text NOT NULL

    #region public properties

    public int EmployeeID { get { return employeeID; } set { employeeID = value; } }
    public DateTime Date { get { return date; } set { date = value; } }
    public string Comment { get { return comment; } set { comment = value; } }

    #endregion

    #region constructor

    public TAComment()
    {
      employeeID = -1;
      date = DateTime.MinValue;
      comment = null;
    }

    #endregion
  }

  /// <summary>
  /// Its ten properties are exactly the eight of TADashboardData plus the two of TADashboardOTData,
  /// with the same names and types. An instance can be filled by copying each same-named property
  /// across from those two.
  /// </summary>
  [TypeScriptInterface]
  public class TADashboardHeaderFooter
  {
    public int ProjectedOutstandingExceptionsCount { get; set; }  // int NOT NULL
    public int StoresWithOutstandingExceptionsCount  { get; set; }  // int NOT NULL
    public double TotalHoursOfOT  { get; set; }  // float  NOT NULL
    public int StoresWithOTCount  { get; set; } // int NOT NULL
    public double StoresVerifiedPayPeriodPercent  { get; set; }  // float  NOT NULL
    public int StoresNotVerifyingPayPeriodCount  { get; set; }  // int NOT NULL
    public double WithinGracePeriodPercent  { get; set; }  // float  NOT NULL
    public double MissedClockPercent  { get; set; }  // float  NOT NULL
    public double OfLateInPercent  { get; set; }  // float  NOT NULL
    public double AbsenteePercent  { get; set; }  // float  NOT NULL
  }

  /// <summary>
  /// Holds the exception and percentage part of the dashboard header and footer without the two
  /// overtime-named fields.
  /// </summary>
  [TypeScriptInterface]
  public class TADashboardData
  {
    public int ProjectedOutstandingExceptionsCount  { get; set; }  // int NOT NULL
    public int StoresWithOutstandingExceptionsCount  { get; set; }  // int NOT NULL
    public double StoresVerifiedPayPeriodPercent  { get; set; }  // float  NOT NULL
    public int StoresNotVerifyingPayPeriodCount  { get; set; }  // int NOT NULL
    public double WithinGracePeriodPercent  { get; set; }  // float  NOT NULL
    public double MissedClockPercent  { get; set; }  // float  NOT NULL
    public double OfLateInPercent  { get; set; }  // float  NOT NULL
    public double AbsenteePercent  { get; set; }  // float  NOT NULL
  }

  /// <summary>
  /// Holds the two fields that TADashboardData lacks to complete TADashboardHeaderFooter.
  /// </summary>
  [TypeScriptInterface]
  public class TADashboardOTData
  {
    public double TotalHoursOfOT  { get; set; }  // float  NOT NULL
    public int StoresWithOTCount  { get; set; } // int NOT NULL
  }

  /// <summary>
  /// Groups the members of TADashboardChartStatistics, TADashboardChartTimeStatistics and
  /// TADashboardChartClockStatistics into one object. Only the three lists are created by the
  /// constructor; the two arrays stay null until assigned.
  /// </summary>
  [TypeScriptInterface]
  public class TADashboardCharts
  {
    // private variables
    private double[]  projectedPaidHours;  // SCALAR ARRAY float NOT NULL
    private List<double> scheduledHours;
    private List<double> reconciledHours;
    private List<double> targetHours;
    /// <summary>
    /// Declared int[] here, while TADashboardChartClockStatistics.ClockStatistics is double[].
    /// Copying from that class needs an explicit per-element cast, which truncates fractions; for
    /// example, 3.7 becomes 3.
    /// </summary>
    private int[] clockStatistics;  // ARRAY 
    private double ytdReconciledHoursOverScheduledHours;  // float NOT NULL
    private double totalHoursChgToTarget;  // float NOT NULL

    // public properties
    public double[] ProjectedPaidHours { get { return projectedPaidHours; } set { projectedPaidHours = value; } }
    public List<double> ScheduledHours { get { return scheduledHours; } set { scheduledHours = value; } }
    public List<double> ReconciledHours { get { return reconciledHours; } set { reconciledHours = value; } }
    public List<double> TargetHours { get { return targetHours; } set { targetHours = value; } }
    public int[] ClockStatistics { get { return clockStatistics; } set { clockStatistics = value; } }
    public double YTDReconciledHoursOverScheduledHours { get { return ytdReconciledHoursOverScheduledHours; } set { ytdReconciledHoursOverScheduledHours = value; } }
    public double TotalHoursChgToTarget { get { return totalHoursChgToTarget; } set { totalHoursChgToTarget = value; } }

    // constructor
    public TADashboardCharts()
    {
      // The lists start empty so callers can Add to them directly. A setter can still replace any
      // of them with null.
      scheduledHours = new List<double>();
      reconciledHours = new List<double>();
      targetHours = new List<double>();
    }
  }

  /// <summary>
  /// The constructor creates empty lists, and YTDReconciledHoursOverScheduledHours starts at 0.0.
  /// </summary>
  [TypeScriptInterface]
  public class TADashboardChartStatistics
  {
    public List<double> ScheduledHours { get; set; }  
    public List<double> ReconciledHours { get; set; }
    public List<double> TargetHours { get; set; }
    public double YTDReconciledHoursOverScheduledHours  { get; set; }  // float NOT NULL

    public TADashboardChartStatistics()
    {
      ScheduledHours = new List<double>();
      ReconciledHours = new List<double>();
      TargetHours = new List<double>();
    }
  }
  /// <summary>
  /// Has no constructor, so ProjectedPaidHours is null and TotalHoursChgToTarget is 0.0 until
  /// assigned.
  /// </summary>
  [TypeScriptInterface]
  public class TADashboardChartTimeStatistics
  {
    public double[] ProjectedPaidHours  { get; set; }  // SCALAR ARRAY float NOT NULL
    public double TotalHoursChgToTarget  { get; set; }  // float NOT NULL
  }

  /// <summary>
  /// Has no constructor, so ClockStatistics is null until assigned.
  /// </summary>
  [TypeScriptInterface]
  public class TADashboardChartClockStatistics
  {
    public double[] ClockStatistics  { get; set; }  // ARRAY     
  }

  /// <summary>
  /// Start is nullable to match its smallint NULL column, while the other columns are non-nullable.
  /// </summary>
  [TypeScriptInterface]
  public class TAEmployeeDecision
  {
    // table columns
    private  long taEmployeeDecisionID;  // bigint NOT NULL AUTO
    private  long tAReconciliationID;  // bigint NOT NULL 
    private  TimeCardStatus timeCardStatus;  // tinyint NOT NULL
    private  string comment;  // varchar 255 NULL
    private  int employeeID;  // int NOT NULL
    private  DateTime date;  // datetime NOT NULL
    private  short? start;  // smallint NULL

    #region public properties

    public long TAEmployeeDecisionID { get { return taEmployeeDecisionID; } set { taEmployeeDecisionID = value; } }
    public long TAReconciliationID { get { return tAReconciliationID; } set { tAReconciliationID = value; } }
    public TimeCardStatus TimeCardStatus { get { return timeCardStatus; } set { timeCardStatus = value; } }
    public string Comment { get { return comment; } set { comment = value; } }
    public int EmployeeID { get { return employeeID; } set { employeeID = value; } }
    public DateTime Date { get { return date; } set { date = value; } }
    public short? Start { get { return start; } set { start = value; } }

    #endregion

    #region constructor

    /// <summary>
    /// Unlike the other classes, the date defaults to DateTime.Today, which is the local date at
    /// midnight read when the object is built. Two instances created either side of midnight get
    /// different dates. The status starts as TimeCardStatus.Unsure and the ids start at -1.
    /// </summary>
    public TAEmployeeDecision()
    {
      taEmployeeDecisionID = -1;
      tAReconciliationID = -1;
      timeCardStatus = TimeCardStatus.Unsure;
      comment = null;
      employeeID = -1;
      date = DateTime.Today;
      start = null;
    }

    #endregion
  }

  /// <summary>
  /// Every figure is a string, so the totals and variances arrive as text. All strings start null
  /// and IsTotal starts false.
  /// </summary>
  [TypeScriptInterface]
  public class TAHoursException
  {
    private string employeeNumber;
    private string employeeName;
    private string scheduledHours;
    private string paidReconciledHours;
    private string variance;
    private bool isTotal;

    public string EmployeeNumber { get { return employeeNumber; } set { employeeNumber = value; } }
    public string EmployeeName { get { return employeeName; } set { employeeName = value; } }
    public string ScheduledHours { get { return scheduledHours; } set { scheduledHours = value; } }
    public string PaidReconciledHours { get { return paidReconciledHours; } set { paidReconciledHours = value; } }
    public string Variance { get { return variance; } set { variance = value; } }
    public bool IsTotal { get { return isTotal; } set { isTotal = value; } }

    public TAHoursException()
    {
      employeeNumber = null;
      employeeName = null;
      scheduledHours = null;
      paidReconciledHours = null;
      variance = null;
      isTotal = false;
    }
  }

  /// <summary>
  /// Mixes byte-valued fields (AutoReconciled, PaySchedule, PayClock, Adjusted) with bool flags.
  /// The byte fields can hold values other than 0 and 1.
  /// </summary>
  [TypeScriptInterface]
  public class TAReconciliationReasons
  {
    // table columns
    private long tAReconciliationID;
    private byte autoReconciled;
    private byte paySchedule;
    private byte payClock;
    private bool earlyIn;
    private bool lateIn;
    private bool earlyOut;
    private bool lateOut;
    private bool missedPunch;
    private bool breakException;
    private bool missingSchedule;
    private bool changed;
    private byte adjusted;
    private bool isAutoReconciled;

    #region public properties

    public long TAReconciliationID { get { return tAReconciliationID; } set { tAReconciliationID = value; } }
    public byte AutoReconciled { get { return autoReconciled; } set { autoReconciled = value; } }
    public byte PaySchedule { get { return paySchedule; } set { paySchedule = value; } }
    public byte PayClock { get { return payClock; } set { payClock = value; } }
    public bool EarlyIn { get { return earlyIn; } set { earlyIn = value; } }
    public bool LateIn { get { return lateIn; } set { lateIn = value; } }
    public bool EarlyOut { get { return earlyOut; } set { earlyOut = value; } }
    public bool LateOut { get { return lateOut; } set { lateOut = value; } }
    public bool MissedPunch { get { return missedPunch; } set { missedPunch = value; } }
    public bool BreakException { get { return breakException; } set { breakException = value; } }
    public bool MissingSchedule { get { return missingSchedule; } set { missingSchedule = value; } }
    public bool Changed { get { return changed; } set { changed = value; } }
    public byte Adjusted { get { return adjusted; } set { adjusted = value; } }
    public bool IsAutoReconciled { get { return isAutoReconciled; } set { isAutoReconciled = value; } }

    #endregion

    #region constructor and public methods

    /// <summary>
    /// With an argument, copies every field from the given instance except changed. With null, or
    /// with no argument, sets the id to -1 and every flag to 0 or false. In both cases changed ends
    /// false; for example, copying an instance whose Changed is true yields a copy whose Changed is
    /// false.
    /// </summary>
    public TAReconciliationReasons(TAReconciliationReasons reasons = null)
    {
      if (reasons != null)
      {
        tAReconciliationID = reasons.TAReconciliationID;
        autoReconciled = reasons.AutoReconciled;
        paySchedule = reasons.PaySchedule;
        payClock = reasons.PayClock;
        earlyIn = reasons.EarlyIn;
        lateIn = reasons.LateIn;
        earlyOut = reasons.EarlyOut;
        lateOut = reasons.LateOut;
        missedPunch = reasons.MissedPunch;
        breakException = reasons.BreakException;
        missingSchedule = reasons.MissingSchedule;
        adjusted = reasons.Adjusted;
        isAutoReconciled = reasons.IsAutoReconciled;
      }
      else
      {
        tAReconciliationID = -1;
        autoReconciled = 0;
        paySchedule = 0;
        payClock = 0;
        earlyIn = false;
        lateIn = false;
        earlyOut = false;
        lateOut = false;
        missedPunch = false;
        breakException = false;
        missingSchedule = false;
        adjusted = 0;
        isAutoReconciled = false;
      }
      // This line sits outside the if/else so that both paths reset changed. A new instance or a
      // copy therefore never starts out marked as changed.
      changed = false;
    }

    #endregion
  }

  /// <summary>
  /// A saved report definition. Its columns are split into infoColumns and detailColumns, which
  /// GetFieldCount counts, and allColumns, which it does not count.
  /// </summary>
  [TypeScriptInterface]
  public class TAReport
  {
    // table columns
    private int taReportID;  // int NOT NULL 
    private string name;  // varchar 50 NOT NULL 
    private TAReportTypes type;  // byte NOT NULL 
    private int creator;  // int NOT NULL 
    private DateTime createdDate;  // datetime NOT NULL 
    private TARowDetailTypes rowDetailType;  // byte NOT NULL 
    private bool groupByHierarchy;  // bit NOT NULL 
    private byte dateRangeType;  // byte NOT NULL 
    private int? payrollPeriodID;  // int NULL 
    private DateTime? date;  // datetime NULL 
    private DateTime? customStartDate;  // datetime NULL 
    private DateTime? customEndDate;  // datetime NULL 
    private SortDirections storeSortDirection;  // byte NOT NULL 
    private SortDirections employeeSortDirection;  // byte NOT NULL 
    private SortDirections dateSortDirection;  // byte NOT NULL 
    private string filterValue;  // varchar 20 NULL 
    private bool showTime;  // bit NOT NULL 
    private bool isPayCodeReport;  // bit NOT NULL 
    //column list (in order)
    private List<TAReportColumn> infoColumns;
    /// <summary>
    /// Together with infoColumns, the count of this list adds directly to GetFieldCount, and both
    /// lists must be non-null when that method runs.
    /// </summary>
    private List<TAReportColumn> detailColumns;
    //extra columns
    private List<TAReportColumn> allColumns;
    private List<int> stores; //contains a store list for the extra filter wcf method

    #region public properties

    public int TAReportID { get { return taReportID; } set { taReportID = value; } }
    public string Name { get { return name; } set { name = value; } }
    public TAReportTypes Type { get { return type; } set { type = value; } }
    public int Creator { get { return creator; } set { creator = value; } }
    public DateTime CreatedDate { get { return createdDate; } set { createdDate = value; } }
    public TARowDetailTypes RowDetailType { get { return rowDetailType; } set { rowDetailType = value; } }
    public bool GroupByHierarchy { get { return groupByHierarchy; } set { groupByHierarchy = value; } }
    public byte DateRangeType { get { return dateRangeType; } set { dateRangeType = value; } }
    public int? PayrollPeriodID { get { return payrollPeriodID; } set { payrollPeriodID = value; } }
    public DateTime? Date { get { return date; } set { date = value; } }
    public DateTime? CustomStartDate { get { return customStartDate; } set { customStartDate = value; } }
    public DateTime? CustomEndDate { get { return customEndDate; } set { customEndDate = value; } }
    public SortDirections StoreSortDirection { get { return storeSortDirection; } set { storeSortDirection = value; } }
    public SortDirections EmployeeSortDirection { get { return employeeSortDirection; } set { employeeSortDirection = value; } }
    public SortDirections DateSortDirection { get { return dateSortDirection; } set { dateSortDirection = value; } }
    public string FilterValue { get { return filterValue; } set { filterValue = value; } }
    public bool ShowTime { get { return showTime; } set { showTime = value; } }
    public bool IsPayCodeReport { get { return isPayCodeReport; } set { isPayCodeReport = value; } }
    public List<TAReportColumn> InfoColumns { get { return infoColumns; } set { infoColumns = value; } }
    public List<TAReportColumn> DetailColumns { get { return detailColumns; } set { detailColumns = value; } }
    public List<TAReportColumn> AllColumns { get { return allColumns; } set { allColumns = value; } }
    public List<int> Stores { get { return stores; } set { stores = value; } }

    #endregion

    #region constructor and public methods

    /// <summary>
    /// rowDetailType starts as Employee, so GetFieldCount on a fresh instance with empty column
    /// lists returns 2. The lists are created empty rather than null.
    /// </summary>
    public TAReport()
    {
      taReportID = -1;
      name = null;
      type = TAReportTypes.None;
      creator = -1;
      createdDate = DateTime.MinValue;
      rowDetailType = TARowDetailTypes.Employee;
      groupByHierarchy = false;
      dateRangeType = 0;
      payrollPeriodID = null;
      date = null;
      customStartDate = null;
      customEndDate = null;
      storeSortDirection = SortDirections.None;
      employeeSortDirection = SortDirections.None;
      dateSortDirection = SortDirections.None;
      filterValue = null;
      showTime = false;
      isPayCodeReport = false;
      infoColumns = new List<TAReportColumn>();
      detailColumns = new List<TAReportColumn>();
      allColumns = new List<TAReportColumn>();
      stores = new List<int>();
    }

    /// <summary>
    /// Starts from a base count chosen by rowDetailType (Store 1, Employee or StoreDate 2,
    /// EmployeeDate 3, any other value 0), then adds the sizes of both column lists. For example,
    /// EmployeeDate with 3 info and 4 detail columns gives 3 + 3 + 4 = 10. Throws
    /// NullReferenceException if either list was set to null.
    /// </summary>
    public int GetFieldCount()
    {
      int value = 0;

      switch (rowDetailType)
      {
        case TARowDetailTypes.Store:
          value = 1;
          break;
        case TARowDetailTypes.Employee:
        // Employee falls through to StoreDate, so both give a base count of 2.
        case TARowDetailTypes.StoreDate:
          value = 2;
          break;
        case TARowDetailTypes.EmployeeDate:
          value = 3;
          break;
      }

      // allColumns and stores are left out of the count.
      value += infoColumns.Count + detailColumns.Count;

      return value;
    }

    #endregion
  }

  /// <summary>
  /// The constructor defaults ColumnType to DetailColumn, the sort to None, and selection and
  /// filterValue to null.
  /// </summary>
  [TypeScriptInterface]
  public class TAReportColumn
  {
    // table columns
    private int taReportID;  // int NOT NULL 
    /// <summary>
    /// Held as a byte, so a position can only run from 0 to 255; assigning a larger int needs a
    /// cast that wraps around.
    /// </summary>
    private byte position;  // byte NOT NULL 
    private TAReportColumnTypes columnType;  // byte NOT NULL 
    private byte type;  // byte NOT NULL 
    private int? selection;  // int NULL 
    private SortDirections sortDirection;  // byte NOT NULL 
    private string filterValue;  // varchar 50 NULL 

    #region public properties

    public int TAReportID { get { return taReportID; } set { taReportID = value; } }
    public byte Position { get { return position; } set { position = value; } }
    public TAReportColumnTypes ColumnType { get { return columnType; } set { columnType = value; } }
    public byte Type { get { return type; } set { type = value; } }
    public int? Selection { get { return selection; } set { selection = value; } }
    public SortDirections SortDirection { get { return sortDirection; } set { sortDirection = value; } }
    public string FilterValue { get { return filterValue; } set { filterValue = value; } }

    #endregion

    #region constructor and public methods

    public TAReportColumn()
    {
      taReportID = -1;
      position = 0;
      columnType = TAReportColumnTypes.DetailColumn;
      type = 0;
      selection = null;
      sortDirection = SortDirections.None;
      filterValue = null;
    }

    #endregion
  }

  /// <summary>
  /// Carries a subset of TAReport's fields with the same defaults, leaving out the date range,
  /// sorting, filter, AllColumns and Stores.
  /// </summary>
  [TypeScriptInterface]
  public class TAReportInfo
  {
    //table columns
    private int taReportID;  // int NOT NULL 
    private string name;  // VARCHAR (50) NOT NULL 
    private TAReportTypes type;  // byte NOT NULL 
    private TARowDetailTypes rowDetailType;  // byte NOT NULL 
    private int creator;  // int NOT NULL 
    private DateTime createdDate;  // datetime NOT NULL 
    //column list (in order)
    private List<TAReportColumn> infoColumns;
    private List<TAReportColumn> detailColumns;

    #region public properties

    public int TAReportID { get { return taReportID; } set { taReportID = value; } }
    public string Name { get { return name; } set { name = value; } }
    public TAReportTypes Type { get { return type; } set { type = value; } }
    public TARowDetailTypes RowDetailType { get { return rowDetailType; } set { rowDetailType = value; } }
    public int Creator { get { return creator; } set { creator = value; } }
    public DateTime CreatedDate { get { return createdDate; } set { createdDate = value; } }
    public List<TAReportColumn> InfoColumns { get { return infoColumns; } set { infoColumns = value; } }
    public List<TAReportColumn> DetailColumns { get { return detailColumns; } set { detailColumns = value; } }

    #endregion

    #region constructor and public methods

    public TAReportInfo()
    {
      taReportID = -1;
      name = null;
      type = TAReportTypes.None;
      rowDetailType = TARowDetailTypes.Employee;
      creator = -1;
      createdDate = DateTime.MinValue;
      infoColumns = new List<TAReportColumn>();
      detailColumns = new List<TAReportColumn>();
    }

    #endregion
  }

  /// <summary>
  /// Starts with ids of -1, a null name, a MinValue date and PredefinedType None.
  /// </summary>
  [TypeScriptInterface]
  public class TASharedReportInfo
  {
    private int reportID;  // int NOT NULL 
    private string name;  // VARCHAR (50) NOT NULL 
    private DateTime createdDate;  // datetime NOT NULL 
    /// <summary>
    /// The column comment says NULL, but the field is a non-nullable int that starts at -1, so
    /// there is no null value to test for here.
    /// </summary>
    private int taReportID;  // int NULL 
    private PredefinedTAReportTypes predefinedType;  // byte NULL 

    public int ReportID { get { return reportID; } set { reportID = value; } }
    public string Name { get { return name; } set { name = value; } }
    public DateTime CreatedDate { get { return createdDate; } set { createdDate = value; } }
    public int TAReportID { get { return taReportID; } set { taReportID = value; } }
    public PredefinedTAReportTypes PredefinedType { get { return predefinedType; } set { predefinedType = value; } }

    public TASharedReportInfo()
    {
      reportID = -1;
      name = null;
      createdDate = DateTime.MinValue;
      taReportID = -1;
      predefinedType = PredefinedTAReportTypes.None;
    }
  }

  /// <summary>
  /// Strings start empty and the count starts at 0. TimeCards is a single string, not a collection.
  /// </summary>
  [TypeScriptInterface]
  public class TAUnacknowledgedTimeCards
  {
    private string employeeName;
    private string employeeNumber;
    private int unacknowledgedTimeCards;
    private string timeCards;

    public string EmployeeName { get { return employeeName; } set { employeeName = value; } }
    public string EmployeeNumber { get { return employeeNumber; } set { employeeNumber = value; } }
    public int UnacknowledgedTimeCards { get { return unacknowledgedTimeCards; } set { unacknowledgedTimeCards = value; } }
    public string TimeCards { get { return timeCards; } set { timeCards = value; } }

    public TAUnacknowledgedTimeCards()
    {
      employeeName = "";
      employeeNumber = "";
      unacknowledgedTimeCards = 0;
      timeCards = "";
    }
  }

  /// <summary>
  /// Holds one count, starting at 0.
  /// </summary>
  [TypeScriptInterface]
  public class TAUnacknowledgedTimeCardsTotal
  {
    private int totalTimeCards;

    public int TotalTimeCards { get { return totalTimeCards; } set { totalTimeCards = value; } }

    public TAUnacknowledgedTimeCardsTotal()
    {
      totalTimeCards = 0;
    }
  }

  /// <summary>
  /// Starts with a null user name, zero exceptions and DateTime.MinValue as the time.
  /// </summary>
  [TypeScriptInterface]
  public class TAVerification
  {
    private string userName;
    private int exceptions;
    private DateTime verificationTime;

    public string UserName { get { return userName; } set { userName = value; } }
    public int Exceptions { get { return exceptions; } set { exceptions = value; } }
    public DateTime VerificationTime { get { return verificationTime; } set { verificationTime = value; } }

    public TAVerification()
    {
      userName = null;
      exceptions = 0;
      verificationTime = DateTime.MinValue;
    }
  }

  /// <summary>
  /// New days start in the Requested state with id -1. requestType and unitsType are raw numbers
  /// with no enum type attached.
  /// </summary>
  [TypeScriptInterface]
  public class TimeOffRequestDay
  {
    // table columns
    private  int timeOffRequestDayID;  // INT NOT NULL AUTO
    private  DateTime date;  // DATETIME NOT NULL
    private  string notes;  // VARCHAR 4000 NULL
    private  TimeOffRequestStates state;  // BYTE NOT NULL
    private  byte requestType;  // BYTE NOT NULL
    private  int unitsType;  // INT NOT NULL

    #region public properties

    public int TimeOffRequestDayID { get { return timeOffRequestDayID; } set { timeOffRequestDayID = value; } }
    public DateTime Date { get { return date; } set { date = value; } }
    public string Notes { get { return notes; } set { notes = value; } }
    public TimeOffRequestStates State { get { return state; } set { state = value; } }
    public byte RequestType { get { return requestType; } set { requestType = value; } }
    public int UnitsType { get { return unitsType; } set { unitsType = value; } }

    #endregion

    #region constructor and public methods

    public TimeOffRequestDay()
    {
      timeOffRequestDayID = -1;
      date = DateTime.MinValue;
      notes = null;
      state = TimeOffRequestStates.Requested;
      requestType = 0;
      unitsType = 0;
    }

    #endregion
  }

  /// <summary>
  /// The parameterless constructor sets the id to -1 and both dates to DateTime.MinValue.
  /// </summary>
  [TypeScriptInterface]
  public class TimeOffRequestEmployee
  {
    // table columns
    private  int employeeID;  // INT NOT NULL
    private  DateTime startDate;  // DATETIME NOT NULL
    private  DateTime endDate;  // DATETIME NOT NULL

    #region public properties

    public int EmployeeID { get { return employeeID; } set { employeeID = value; } }
    public DateTime StartDate { get { return startDate; } set { startDate = value; } }
    public DateTime EndDate { get { return endDate; } set { endDate = value; } }

    #endregion

    #region constructor and public methods

    public TimeOffRequestEmployee()
    {
      employeeID = -1;
      startDate = DateTime.MinValue;
      endDate = DateTime.MinValue;
    }

    /// <summary>
    /// Stores the arguments as given. It does not check that startDate falls on or before endDate.
    /// </summary>
    public TimeOffRequestEmployee(int employeeID, DateTime startDate, DateTime endDate)
    {
      this.employeeID = employeeID;
      this.startDate = startDate;
      this.endDate = endDate;
    }

    #endregion
  }

  /// <summary>
  /// The strings and times start null, and the date starts at DateTime.MinValue.
  /// </summary>
  [TypeScriptInterface]
  public class TimeOffRequestInfo
  {
    private  string employeeNumber;
    private  string employeeName;
    private  DateTime date;
    // only for hours type
    private  short? startTime;
    private  short? endTime;

    public  string EmployeeNumber { get { return employeeNumber; } set { employeeNumber = value; } }
    public  string EmployeeName { get { return employeeName; } set { employeeName = value; } }
    public  DateTime Date { get { return date; } set { date = value; } }
    public short? StartTime { get { return startTime; } set { startTime = value; } }
    public short? EndTime { get { return endTime; } set { endTime = value; } }

    public  TimeOffRequestInfo()
    {
      employeeNumber = null;
      employeeName = null;
      date = DateTime.MinValue;
      startTime = null;
      endTime = null;
    }
  }
}
