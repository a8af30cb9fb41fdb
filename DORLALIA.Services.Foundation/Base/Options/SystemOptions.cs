/*
 * Holds a flat set of system-wide settings, covering scheduling, dashboards, time and attendance,
 * payroll export, passwords, authentication, mobile services and storage, most with a default set
 * in the constructor. A caller creates the object and then feeds it stored key/value text pairs
 * one at a time through AddSystemOption. Each recognised key is parsed into one typed field or
 * auto-property and replaces the earlier value, while an unrecognised key changes nothing. The
 * results are read back through plain get/set properties, which also let callers override any
 * value directly. Parsing rules differ by key: some use strict Boolean.Parse, some accept only
 * "TRUE", "ON" or "1", lists are comma-separated, and some keys fall back to a default on empty or
 * unparsable text while others throw.
 */
using DORLALIA.Services.Foundation.Common;
using System;

namespace DORLALIA.Services.Foundation.Base.Options
{
    /// <summary>
    /// The T4TS attribute marks this class for TypeScript interface generation, so its public
    /// properties, auto-properties included, also shape a client-side type; renaming a property or
    /// changing its type changes that generated shape as well.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class SystemOptions
    {
        /// <summary>
        /// Not set by the constructor, so it stays 0 until the ManagerSalesActivityID key arrives;
        /// that key stores -1 for an empty value. A reader can therefore tell "never loaded" (0)
        /// from "loaded empty" (-1).
        /// </summary>
        private int managerSalesActivityID;
        /// <summary>
        /// No constructor default, so it is null until its key is loaded, and readers must allow
        /// for null. Once loaded it holds one int for each comma-separated token of the stored
        /// text.
        /// </summary>
        private int[] activitiesIDsForConversionToManagerSales;
        /// <summary>
        /// Both KPI names default to null, and the loader turns an empty incoming value back into
        /// null, so null is the single "not set" state; non-empty text is kept unchanged, spaces
        /// included.
        /// </summary>
        private string employeeReportingTargetKPI;
        private string employeeReportingTargetKPI2;
        /// <summary>
        /// Defaults to 1 in the constructor. Loading uses Int32.Parse, so non-numeric or empty text
        /// throws FormatException and the earlier value remains.
        /// </summary>
        private int employeeTargetKPIForESS;
        /// <summary>
        /// Uses System.DayOfWeek numbering, Sunday = 0 through Saturday = 6; the constructor picks
        /// Sunday and the loader casts the raw integer without a range check.
        /// </summary>
        private DayOfWeek firstDayOfWeek;
        /// <summary>
        /// Open-ended by default, MinValue to MaxValue, which spans every representable DateTime,
        /// so a range check against these bounds passes for any date. No key in AddSystemOption
        /// writes either date; only the StartDate and EndDate setters change them.
        /// </summary>
        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// Byte field, so the loaded text must be a whole number from 0 to 255: Byte.Parse turns
        /// "15" into 15 but throws OverflowException for "300" and FormatException for "", and the
        /// previous value then remains.
        /// </summary>
        private Byte minutesPerSlot;
        private Byte slotsPerSegment;
        private Boolean displayWeekEnding;
        private Boolean displayCurrentSlot;
        /// <summary>
        /// Both dashboard numbers are bytes defaulting to 30 and 5; loaded text outside 0-255
        /// throws instead of being clamped.
        /// </summary>
        private Byte dashboardUpdate;
        private Byte dashboardOffset;
        private Boolean storeCoverageParameters;
        private Boolean storesRunCoverage;
        /// <summary>
        /// These three optional text settings start as null and the loader keeps them null for null
        /// or empty text, so consumers need only test for null.
        /// </summary>
        private String coveragePattern;
        private String powerHoursKPI;
        private String taPath;
        private Byte defaultTargetApportioningWeeks;
        private Byte minimumSelectedWeeksForApportioning;
        private int rankOnStoreGroup;
        private Boolean dashboardCurrentSlot;
        private int[] employeeFieldsToShowInMain;
        private Boolean showRankingReport;
        private Boolean showFlashSalesReport;
        private Boolean showEmployeesInStatistics;
        /// <summary>
        /// Filled from the TAScheduleLockDay key. The constructor does not set it, so until that
        /// key arrives it holds the enum's zero member.
        /// </summary>
        private ScheduleLockDay scheduleLockDay;
        private Boolean showLastUpdate;
        /// <summary>
        /// The constructor does not set this either, so it keeps the enum's zero member until the
        /// TAExtendSide key arrives.
        /// </summary>
        private Side taExtendSide;
        private Boolean showTA;
        private Boolean enableSoftTask;
        /// <summary>
        /// The only text setting that starts as String.Empty among this group; the loader stores
        /// the incoming text as given, so a null value replaces it with null.
        /// </summary>
        private String softAddLanguages;
        private Boolean saveViewWithLayout;
        private Byte recommendedCoverageStartThreshold;
        private Byte recommendedCoverageEndThreshold;
        private Byte defaultRecommenderThresholdSlotValue;
        private String payrollFileDirectory;
        private String payrollFileName;
        private String payrollCompanyID;
        /// <summary>
        /// Defaults to 1, and the loader also falls back to 1 for any text that is not an Int32, so
        /// a missing key and a bad value end up the same.
        /// </summary>
        private int payrollFormat;
        private Byte minSecurityLevelForAutoReconciliation;
        private Boolean isInternal;
        private Boolean showWeather;
        private Boolean showCelsius;
        /// <summary>
        /// Stored as a byte with default 52; loaded text must lie in 0-255.
        /// </summary>
        private Byte week53Alternative;
        /// <summary>
        /// The two positive reforecast factors are not assigned in the constructor, so they start
        /// at 0.0, while the three negative-prefixed values and the SPH multiplier start at -1.
        /// </summary>
        private Double reforecastFactorHours;
        private Double reforecastFactorSales;
        private String nonSellPlanning;
        private Boolean taShowRemoveShift;
        /// <summary>
        /// Decimal rather than double; loaded with the invariant culture, so "0.05" always means
        /// five hundredths whatever the server locale.
        /// </summary>
        private Decimal seasonalComparisonTolerance;
        /// <summary>
        /// Not set in the constructor, so false until loaded, and the loader enables it only for
        /// the text "ON" in any letter case.
        /// </summary>
        private Boolean scheduleCompliance;
        private Boolean enableAutoSchedule;
        private Boolean segmentAccountabilityFirstLeaderOnly;
        private Boolean showGauges;
        private Boolean exportUnicodeCSV;
        private Boolean showStorePerformance;
        /// <summary>
        /// Null means no lock list has been loaded. Loading "*" leaves the field as it is, so "*"
        /// keeps null by default, or keeps a list loaded earlier.
        /// </summary>
        private int[] tAStoresToLock;
        private int minStoreCodeLength;
        private Boolean autoGenerateOpenClose;
        private Boolean showActualHours;
        private int minPasswordLength;
        private Boolean forcePasswordDigits;
        private Boolean forcePasswordSymbols;
        private Boolean enableZonePremiums;
        private Boolean enableDataIntegrity;
        private  Boolean enhancedSecurity;
        /// <summary>
        /// Defaults to 255, Byte.MaxValue, the largest value the field can hold; a loaded value
        /// replaces it with anything from 0 to 255.
        /// </summary>
        private Byte maxBreaksPerShift;
        private int scheduleStatsWeeks;
        private Boolean allowEqualBorrowing;        
        /// <summary>
        /// Same shape and "*" rule as the lock list: null until a non-"*" list is loaded.
        /// </summary>
        private int[] payrollExportStores;
        private Boolean calendarDashboard;
        private Boolean addUnassignedShiftsToTotals;
        private Boolean dashboardCompStoresOnly;
        private Boolean dashboardYesterday;
        private int taFormat;
        /// <summary>
        /// Int16 field defaulting to 0; loaded text outside -32768..32767 throws OverflowException.
        /// </summary>
        private Int16 businessDayStart;
        private Boolean statisticsSegments;
        private Double reforecastSPHMultiplier;
        private Boolean enableSalesLeadership;
        private Boolean enableHourlyReadReport;
        private Boolean showTPLH;
        private Boolean tAUseEmployeeStatusForAutoReconciliation;
        /// <summary>
        /// Default -1 for all three; the loader keeps whatever sign the text carries.
        /// </summary>
        private Double  negativeReforecastFactorHours;
        private Double  negativeReforecastFactorSales;
        private Double negativeReforecastSPHMultiplier;
        /// <summary>
        /// Defaults to PremiumReportTypes.None; the loader only accepts numbers that fit in a byte.
        /// </summary>
        private PremiumReportTypes displayPremiumsPayrollReports;
        private Boolean treatPaidBreakAsRegularActivity;
        private Boolean useZonesForTAOptions;
        private Boolean tAShowPaidBreak;
        private int tARounding;
        private Boolean tAIncreasingRound;
        /// <summary>
        /// Nullable: null means no alternate slot length has been configured. Every bad or empty
        /// input sets null rather than throwing.
        /// </summary>
        private Byte? alternateMinutesPerSlot;
        private Boolean useExtraCheckBoxValueForColouring;
        private String extraCheckBoxColour;
        /// <summary>
        /// Defaults 420 and 1320; both are Int16, so loaded text must lie in -32768..32767.
        /// </summary>
        private Int16 defaultAvailabilityStart;
        private Int16 defaultAvailabilityEnd;
        private Boolean uncheckGenerateSFL;
        /// <summary>
        /// No constructor default, so both start at 0 until their keys are loaded.
        /// </summary>
        private Int16 videoDownloadStart;
        private Int16 videoDownloadEnd;
        private String videoURL;
        private Byte dashboardDefaultView;
        /// <summary>
        /// Nullable: null when the key is missing, empty or unparsable; a parsed number otherwise.
        /// </summary>
        private Double? idealShiftLength;
        private Boolean passwordCanContainUserName;
        private int autoScheduleBreaksThreshold;
        private string calendarBusinessStartDate;
        private Boolean uncheckGenerateNS;
        /// <summary>
        /// Int field loaded through Int16.TryParse, so values outside the Int16 range can only
        /// arrive through the property setter; the constructor default -1 is also the loader's
        /// fallback.
        /// </summary>
        private int maxActivitiesPerShift;
        /// <summary>
        /// Defaults to HashVersion.SHA256; the loader casts a byte to the enum.
        /// </summary>
        private HashVersion hashVersion;
        private bool allowEditStartedTasks;
        private bool fullDayTargets;
        private bool allowInsertUnpaidBreakWhenNoOtherKeyHolders;
        /// <summary>
        /// Backing field for the AAGWTDCompare property; the constructor and the loader write the
        /// field itself, and the stored key "AAGWTDCompareToLY" carries this field's name.
        /// </summary>
        private bool AAGWTDCompareToLY;
        private bool passwordResetEnabled;
        private string essVisibleTabs;
        private int storeAuditScoreMax;
        /// <summary>
        /// Starts as an empty array, not null; the loader always assigns a newly built array.
        /// </summary>
        private byte[] weekDays;
        /// <summary>
        /// Defaults to 60 and is loaded with Int32.Parse.
        /// </summary>
        private int contractManagementTieredOverHoursMaxValue;
        /// <summary>
        /// The four eligibility enums all default to their Individually member and are loaded by
        /// casting a byte.
        /// </summary>
        private PremiumEligibility premiumEligibility;
        private StatEligibility statEligibility;
        private OTEligibility otEligibility;
        private bool enableAutoScheduleCentral;
        private bool useDefaultVacationsReport;
        private bool eCom;
        /// <summary>
        /// Defaults to -1, and a null loaded value restores -1; other text is parsed with the
        /// invariant culture.
        /// </summary>
        private double maxDistance;
        /// <summary>
        /// Loading clamps negative numbers to 0, so after any load this is never below zero; the
        /// setter applies no clamp.
        /// </summary>
        private short timeOffRequestLockDays;
        /// <summary>
        /// Byte defaulting to 0; loaded through Convert.ToByte, so null gives 0 and text above 255
        /// throws.
        /// </summary>
        private byte maxShiftExchangesPerWeekPerStore;
        /// <summary>
        /// Byte defaulting to 60, loaded through Convert.ToByte with the same null and range
        /// behaviour.
        /// </summary>
        private byte autoScheduleMinDistanceBetweenPBandUB;
        private bool showPayRateInEmployeeReports;
        private bool ignoreBalancesForPTO;
        private TOILEligibility toilEligibility;
        /// <summary>
        /// TimeOffRequestInUnits defaults to false and MaxTOILCap to 0; MaxTOILCap is a short, so
        /// loaded text must fit -32768..32767.
        /// </summary>
        private bool timeOffRequestInUnits;
        private short maxTOILCap;
        private string timeOffRequestFiltering;
        private bool showTimeOffRequestMessage;
        private bool helpArticlesEnabled;
        private string attachmentPathDirectory;
        private bool showCustomRecommendedCoverage;
        private bool applyMultiplierToTOIL;
        /// <summary>
        /// AuthenticationType defaults to 0, and the authentication strings that follow default to
        /// "" rather than null; the loader stores their text unchanged, so null can replace "".
        /// </summary>
        private int authenticationType;
        private string authenticationApplicationID;
        private string authenticationURL;
        private string authenticationLanguageString;
        private string authenticationRedirectURL;
        private string authenticationGraphURL;
        private bool useInteractionCode;
        private bool excelTabs;
        private bool aAGManualSalesLeadership;
        /// <summary>
        /// Defaults to -1, but the loader uses Convert.ToInt32, which gives 0 for a null value
        /// rather than -1.
        /// </summary>
        private int defaultSalesActivityID;
        private string mobileServicesURL;
        private string mobileServicesName;
        private string clientPrefix;       
        private string authenticationResourceAppID;
        private string authenticationTenantID;
        private double shiftExchangeManagerExpirationHours;
        private bool acknowledgeScheduleBeforePosting;
        private LMEALEligibility lmealEligibility;
        private bool applyLMEALEligibility;
        /// <summary>
        /// Defaults to "," and the loader restores "," for null or empty text, so the delimiter is
        /// never empty after loading.
        /// </summary>
        private string payrollFileDelimiter;
        /// <summary>
        /// Defaults to 30; loaded with Convert.ToInt32, so null gives 0.
        /// </summary>
        private int scheduleTimeSlot;
        private bool autoApproveShiftExchanges;
        /// <summary>
        /// Holds a resolved TimeZoneInfo, never an ID string; both the constructor and the loader
        /// obtain it through FindSystemTimeZoneById.
        /// </summary>
        private TimeZoneInfo defaultTimeZone;
        private bool ignoreClosedHoursForApportioning;
        private VacationTypes vacationType;
        private bool useEmployeeSalesInReporting;
        private bool enableDropToUnassigned;
        /// <summary>
        /// The two connection strings start as null, and loading blank text, whitespace included,
        /// keeps them null; other text is stored unchanged.
        /// </summary>
        private string azureBlobConnection;
        private string azureQueueConnection;
        /// <summary>
        /// UseBlobStorage defaults to false; BlobContainer follows the same blank-to-null rule as
        /// the connection strings.
        /// </summary>
        private bool useBlobStorage;
        private string blobContainer;
        
        
        /// <summary>
        /// Each constant is the exact key string that AddSystemOption matches in its switch. The
        /// string, not the constant's name, must equal the stored key, and matching is
        /// case-sensitive. C# rejects two case labels with the same value, so every key string used
        /// in the switch has to be unique. Keys mostly mirror property names, with exceptions such
        /// as "ScheduleLockTimeOut" for ScheduleLockTimeOutSeconds and "AAGWTDCompareToLY" for
        /// AAGWTDCompare.
        /// </summary>
        private const string MINUTES_PER_SLOT_CODE = "MinutesPerSlot";
        private const string SLOTS_PER_SEGMENT_CODE = "SlotsPerSegment";
        private const string DISPLAY_WEEK_ENDING_CODE = "DisplayWeekEnding";
        private const string DISPLAY_CURRENT_SLOT_CODE = "DisplayCurrentSlot";
        private const string DASHBOARD_UPDATE_CODE = "DashboardUpdate";
        private const string DASHBOARD_OFFSET_CODE = "DashboardOffset";
        private const string STORE_COVERAGE_PARAMS_CODE = "StoreCoverageParameters";
        private const string STORES_RUN_COVERAGE_CODE = "StoresRunCoverage";
        private const string COVERAGE_PATTERN_CODE = "CoveragePattern";
        private const string POWER_HOURS_KPI_CODE = "PowerHoursKPI";
        private const string TA_PATH_CODE = "TAPath";
        private const string DEFAULT_TARGET_APPORTIONING_WEEKS_CODE = "DefaultTargetApportioningWeeks";
        private const string MINIMUM_SELECTED_WEEKS_FOR_APPORTIONING_CODE = "MinimumSelectedWeeksForApportioning";
        private const string RANK_ON_STORE_GROUP_CODE = "RankOnStoreGroup";
        private const string DASHBOARD_CURRENT_SLOT_CODE = "DashboardCurrentSlot";
        private const string EMPLOYEE_FIELDS_TO_SHOW_IN_MAIN_CODE = "EmployeeFieldsToShowInMain";
        private const string SHOW_RANKING_REPORT = "ShowRankingReport";
        private const string SHOW_FLASH_SALES_REPORT = "ShowFlashSalesReport";
        private const string SHOW_EMPLOYEES_IN_STATISTICS = "ShowEmployeesInStatistics";
        private const string TA_SCHEDULE_LOCK_DAY_CODE = "TAScheduleLockDay";
        private const string TA_EXTEND_SIDE_CODE = "TAExtendSide";
        private const string SHOW_LAST_UPDATE_CODE = "ShowLastUpdate";
        private const string SHOW_TA_CODE = "ShowTA";
        private const string ENABLE_SOFT_TASK_CODE = "EnableSoftTask";
        /// <summary>
        /// Matched to the UnacknowlegedConfirmDialogEnabled auto-property, which has no backing
        /// field and no constructor default, so it stays false until this key is loaded.
        /// </summary>
        private const string UNACKNOWLEGED_CONFIRM_DIALOG_ENABLED_CODE = "UnacknowlegedConfirmDialogEnabled";
        private const string SOFT_ADD_LANGUAGES_CODE = "SoftAddLanguages";
        private const string SAVE_VIEW_WITH_LAYOUT_CODE = "SaveViewWithLayout";
        private const string RECOMMENDED_COVERAGE_START_THRESHOLD_CODE = "RecommendedCoverageStartThreshold";
        private const string RECOMMENDED_COVERAGE_END_THRESHOLD_CODE = "RecommendedCoverageEndThreshold";
        private const string DEFAULT_RECOMMENDER_THRESHOLD_SLOT_VALUE_CODE = "DefaultRecommenderThresholdSlotValue";
        private const string PAYROLL_FILE_DIRECTORY_CODE = "PayrollFileDirectory";
        private const string PAYROLL_FILE_NAME_CODE = "PayrollFileName";
        private const string PAYROLL_COMPANY_ID_CODE = "PayrollCompanyID";
        private const string PAYROLL_FORMAT_CODE = "PayrollFormat";
        private const string MIN_SECURITY_LEVEL_FOR_AUTO_RECONCILIATION_CODE = "MinSecurityLevelForAutoReconciliation";
        private const string SHOW_WEATHER_CODE = "ShowWeather";
        private const string SHOW_CELSIUS_CODE = "ShowCelsius";
        private const string WEEK_53_ALTERNATIVE_CODE = "Week53Alternative";
        private const string REFORECAST_FACTOR_HOURS_CODE = "ReforecastFactorHours";
        private const string REFORECAST_FACTOR_SALES_CODE = "ReforecastFactorSales";
        private const string NON_SELL_PLANNING_CODE = "NonSellPlanning";
        private const string TA_SHOW_REMOVE_SHIFT_CODE = "TAShowRemoveShift";
        private const string SEASONAL_COMPARISON_TOLERANCE_CODE = "SeasonalComparisonTolerance";
        private const string SCHEDULE_COMPLIANCE_CODE = "ScheduleCompliance";
        private const string ENABLE_AUTO_SCHEDULE_CODE = "EnableAutoSchedule";
        private const string SEGMENT_ACCOUNTABILITY_FIRST_LEADER_ONLY_CODE = "SegmentAccountabilityFirstLeaderOnly";
        private const string SHOW_GAUGES_CODE = "ShowGauges";
        private const string EXPORT_UNICODE_CSV_CODE = "ExportUnicodeCSV";
        private const string SHOW_STORE_PERFORMANCE_CODE = "ShowStorePerformance";
        private const string TA_STORES_TO_LOCK_CODE = "TAStoresToLock";
        private const string MIN_STORE_CODE_LENGTH_CODE = "MinStoreCodeLength";
        private const string AUTO_GENERATE_OPEN_CLOSE_CODE = "AutoGenerateOpenClose";
        private const string MIN_PASSWORD_LENGTH = "MinPasswordLength";
        private const string FORCE_PASSWORD_SYMBOLS = "ForcePasswordSymbols";
        private const string FORCE_PASSWORD_DIGITS = "ForcePasswordDigits";
        private const string ECOM = "ECom";
        private const string MAX_DISTANCE = "MaxDistance";
        private const string ENABLE_ZONE_PREMIUMS_CODE = "EnableZonePremiums";
        private const string ENABLE_DATA_INTEGRITY_CODE = "EnableDataIntegrity";
        private const string SHOW_ACTUAL_HOURS_CODE = "ShowActualHours";
        private const string ENHANCED_SECURITY_CODE = "EnhancedSecurity";
        private const string MAX_BREAKS_PER_SHIFT_CODE = "MaxBreaksPerShift";
        private const string IS_INTERNAL_CODE = "IsInternal";
        private const string SCHEDULE_STATS_WEEKS_CODE = "ScheduleStatsWeeks";
        private const string ALLOW_EQUAL_BORROWING_CODE = "AllowEqualBorrowing";
        private const string PAYROLL_EXPORT_STORES_CODE = "PayrollExportStores";
        private const string CALENDAR_DASHBOARD_CODE = "CalendarDashboard";
        private const string ADD_UNASSIGNED_SHIFTS_TO_TOTALS_CODE = "AddUnassignedShiftsToTotals";
        private const string DASHBOARD_COMP_STORES_ONLY_CODE = "DashboardCompStoresOnly";
        private const string DASHBOARD_YESTERDAY_CODE = "DashboardYesterday";
        private const string TA_FORMAT_CODE = "TAFormat";
        private const string BUSINESS_DAY_START_CODE = "BusinessDayStart";
        private const string STATISTICS_SEGMENTS_CODE = "StatisticsSegments";
        private const string REFORECAST_SPH_MULTIPLIER_CODE = "ReforecastSPHMultiplier";
        private const string ENABLE_SALES_LEADERSHIP_CODE = "EnableSalesLeadership";
        /// <summary>
        /// The constant's name and its text differ; "EnableHourlyReadReport" is what the stored key
        /// must equal.
        /// </summary>
        private const string ENABLE_HOURLY_ARAD_REPORT_CODE = "EnableHourlyReadReport";
        private const string SHOW_TPLH_CODE = "ShowTPLH";
        private const string TA_USE_EMPLOYEE_STATUS_FOR_AR_CODE = "TAUseEmployeeStatusForAutoReconciliation";
        private const string NEGATIVE_REFORECAST_FACTOR_HOURS = "NegativeReforecastFactorHours";
        private const string NEGATIVE_REFORECAST_FACTOR_SALES = "NegativeReforecastFactorSales";
        private const string NEGATIVE_REFORECAST_SPH_MULTIPLIER = "NegativeReforecastSPHMultiplier";
        private const string DISPLAY_PREMIUMS_PAYROLL_REPORTS = "DisplayPremiumsPayrollReports";
        private const string USE_ZONES_FOR_TA_OPTIONS_CODE = "UseZonesForTAOptions";
        private const string TREAT_PAID_BREAK_AS_REGULAR_ACTIVITY = "TreatPaidBreakAsRegularActivity";
        private const string TA_SHOW_PAID_BREAK_CODE = "TAShowPaidBreak";
        private const string TA_ROUNDING_CODE = "TARounding";
        private const string TA_INCREASING_ROUND_CODE = "TAIncreasingRound";
        /// <summary>
        /// Here too the constant's name differs from its text; the stored key must be
        /// "AlternateMinutesPerSlot", the same as the property name.
        /// </summary>
        private const string ALTERNATIVE_MINUTES_PER_SLOT_CODE = "AlternateMinutesPerSlot";
        private const string USE_EXTRA_CHECK_BOX_VALUE_FOR_COLOURING_CODE = "UseExtraCheckBoxValueForColouring";
        private const string EXTRA_CHECK_BOX_COLOUR_CODE = "ExtraCheckBoxColour";
        private const string FIRST_DAY_OF_WEEK = "FirstDayOfWeek";
        private const string DEFAULT_AVAILABILITY_START_CODE = "DefaultAvailabilityStart";
        private const string DEFAULT_AVAILABILITY_END_CODE = "DefaultAvailabilityEnd";
        private const string VIDEO_DOWNLOAD_START_CODE = "VideoDownloadStart";
        private const string VIDEO_DOWNLOAD_END_CODE = "VideoDownloadEnd";
        private const string VIDEO_URL_CODE = "VideoURL";
        private const string EMPLOYEE_REPORTING_TARGET_KPI_CODE = "EmployeeReportingTargetKPI";
        private const string EMPLOYEE_REPORTING_TARGET_KPI_2_CODE = "EmployeeReportingTargetKPI2";
        private const string EMPLOYEE_TARGET_KPI_FOR_ESS = "EmployeeTargetKPIForESS";
        private const string UNCHECK_GENERATE_SFL_CODE = "UncheckGenerateSFL";
        private const string IDEAL_SHIFT_LENGTH_CODE = "IdealShiftLength";
        private const string PASSWORD_CAN_CONTAIN_USERNAME = "PasswordCanContainUserName";
        private const string MANAGERSALESACTIVITYID_CODE = "ManagerSalesActivityID";
        private const string ACTIVITIESIDSFORCONVERSIONTOMANAGERSALES_CODE = "ActivitiesIDsForConversionToManagerSales";
        private const string DASHBOARD_DEFAULT_VIEW_CODE = "DashboardDefaultView";
        private const string AUTO_SCHEDULE_BREAKS_THRESHOLD_CODE = "AutoScheduleBreaksThreshold";
        private const string BUSINESS_START_DATE_CODE = "CalendarBusinessStartDate";
        private const string MAXACTIVITIESPERSHIFT_CODE = "MaxActivitiesPerShift";
        private const string UNCHECK_GENERATE_NS_CODE = "UncheckGenerateNS";
        private const string HASH_VERSION_CODE = "HashVersion";
        private const string ALLOW_EDIT_STARTED_TASKS_CODE = "AllowEditStartedTasks";
        private const string FULL_DAY_TARGETS_CODE = "FullDayTargets";
        private const string ALLOW_INSERT_UNPAID_BREAK_WHEN_NO_OTHER_KEY_HOLDERS_CODE = "AllowInsertUnpaidBreakWhenNoOtherKeyHolders";
        private const string AAG_WTD_COMPARE_CODE = "AAGWTDCompareToLY";
        private const string STORE_AUDIT_SCORE_MAX_CODE = "StoreAuditScoreMax";
        private const string WEEKDAYS = "WeekDays";
        private const string CONTRACTMANAGEMENTTIEREDOVERHOURSMAXVALUE = "ContractManagementTieredOverHoursMaxValue";
        private const string PREMIUMS_ELIGIBILITY = "PremiumEligibility";
        private const string STAT_ELIGIBILITY = "StatEligibility";
        private const string ENABLEAUTOSCHEDULECENTRAL_CODE = "EnableAutoScheduleCentral";
        private const string USE_DEFAULT_VACATIONS_REPORT_CODE = "UseDefaultVacationsReport";
        private const string PASSWORD_RESET_ENABLED_CODE = "PasswordResetEnabled";
        private const string ESS_VISIBLE_TABS_CODE = "ESSVisibleTabs";
        private const string TIME_OFF_REQUEST_LOCK_DAYS_CODE = "TimeOffRequestLockDays";
        /// <summary>
        /// Feeds the HelpArticleServer auto-property, which has no constructor default.
        /// </summary>
        private const string HELP_ARTICLE_SERVER_CODE = "HelpArticleServer";
        private const string MAX_SHIFTEXCHANGE_PER_WEEK_PER_STORE_CODE = "MaxShiftExchangesPerWeekPerStore";
        private const string AUTO_SCH_MIN_DIST_BW_PB_UB_CODE = "AutoScheduleMinDistanceBetweenPBandUB";
        private const string SHOW_PAY_RATE_IN_EMPLOYEE_REPORTS_CODE = "ShowPayRateInEmployeeReports";
        private const string IGNORE_BALANCES_FOR_PTO_CODE = "IgnoreBalancesForPTO";
        private const string TOIL_ELIGIBILITY_CODE = "TOILEligibility";
        private const string PLANNING_API_URL_CODE = "PlanningAPIURL";
        private const string PLANNING_API_CALLBACK_URL_CODE = "PlanningAPICallbackURL";
        private const string MEDIA_SERVICES_UPLOAD_URL_CODE = "MediaServicesUploadURL";
        private const string MEDIA_SERVICES_STS_URL_CODE = "MediaServicesSTSURL";
        private const string TIME_OFF_REQUEST_IN_UNITS_CODE = "TimeOffRequestInUnits";
        private const string MAX_TOIL_CAP_CODE = "MaxTOILCap";
        private const string TIME_OFF_REQUEST_FILTERING_CODE = "TimeOffRequestFiltering";
        /// <summary>
        /// Feeds OktaESSMobileApplicationID, stored as received.
        /// </summary>
        private const string OKTA_ESS_MOBILE_APPLICATION_ID_CODE = "OktaESSMobileApplicationID";
        private const string SHOW_TIME_OFF_REQUEST_MESSAGE_CODE = "ShowTimeOffRequestMessage";        
        private const string HELP_ARTICLES_ENABLED_CODE = "HelpArticlesEnabled";
        private const string SHOW_CUSTOM_RECOMMENDED_COVERAGE_CODE = "ShowCustomRecommendedCoverage";
        private const string ATTACHMENT_PATH_DIRECTORY_CODE = "AttachmentPathDirectory";
        private const string APPLY_MULTIPLIER_TO_TOIL_CODE = "ApplyMultiplierToTOIL";
        private const string ALLOW_AUTO_GENERATE_NON_SELLING_ONLY_CODE = "AllowAutoGenerateNonSellingOnly";
        private const string GENERATE_NON_SELLING_HOURS_USING_HISTORY_CODE = "GenerateNonSellingHoursUsingHistory";
        private const String MAIN_MOBILE_SERVICES_URL_CODE = "MainMobileServicesURL";
        private const string AUTH_TYPE_CODE = "AuthenticationType";
        private const string AUTH_APP_ID_CODE = "AuthenticationApplicationID";
        private const string AUTH_URL_CODE = "AuthenticationURL";
        private const string AUTH_LANGUAGE_CODE = "AuthenticationLanguageString";
        private const string AUTH_REDIR_CODE = "AuthenticationRedirectURL";
        private const string AUTH_GRAPH_URL_CODE = "AuthenticationGraphURL";
        private const string USE_INTERACTION_CODE = "UseInteractionCode";
        private const string EXCEL_TABS_CODE = "ExcelTabs";
        private const string AAG_MANUAL_SALES_LEADERSHIP_CODE = "AAGManualSalesLeadership";
        private const string DEFAULT_SALES_ACTIVITY_ID_CODE = "DefaultSalesActivityID";
        private const string SHOW_SALES_LEADERSHIP_CODE = "ShowSalesLeadership";
        private const string USE_SCHEDULE_API = "UseScheduleApi";
        private const string AUTO_GEN_SCH_SERVER = "AutoGenerateScheduleServer";
        private const string AUTO_GEN_SCH_API_KEY = "AutoGenerateScheduleApiKey";
        /// <summary>
        /// Feeds ScheduleLockTimeOutSeconds; the key text has no "Seconds" suffix.
        /// </summary>
        private const string SCHEDULE_LOCK_TIME_OUT = "ScheduleLockTimeOut";
        private const string MOBILE_SERVICE_URL_CODE = "MobileServicesURL";
        private const string MOBILE_SERVICE_NAME_CODE = "MobileServicesName";
        private const string CLIENT_PREFIX = "ClientPrefix";
        private const String AUTH_RESOURCE_APP_ID = "AuthenticationResourceAppID";
        private const String AUTH_TENANT_ID = "AuthenticationTenantID";
        private const String SHIFT_EXCHANGE_MANAGER_EXPIRATION_HOURS = "ShiftExchangeManagerExpirationHours";
        private const String ACKNOWLEDGE_SCHEDULE_BEFORE_POSTING = "AcknowledgeScheduleBeforePosting";
        private const string LMEAL_ELIGIBILITY_CODE = "LMEALEligibility";
        private const string APPLY_LMEAL_ELIGIBILITY_CODE = "ApplyLMEALEligibility";
        private const string PAYROLL_FILE_DELIMITER_CODE = "PayrollFileDelimiter";
        private const string SCHEDULE_TIME_SLOT_CODE = "ScheduleTimeSlot";
        private const string OT_ELIGIBILITY_CODE = "OTEligibility";
        private const string AUTO_APPROVE_SHIFT_EXCHANGES_CODE = "AutoApproveShiftExchanges";
        private const string DEFAULT_TIME_ZONE_CODE = "DefaultTimeZone";
        /// <summary>
        /// The key text is "MediaServicesSubscriptionKey", matching the property name.
        /// </summary>
        private const String MEDIA_SERVICES_SUBSRIPTION_KEY = "MediaServicesSubscriptionKey";
        private const string IGNORE_CLOSED_HOURS_FOR_APPORTIONING = "IgnoreClosedHoursForApportioning";
        private const string USE_EMPLOYEE_SALES_IN_REPORTING = "UseEmployeeSalesInReporting";
        private const string ENABLE_DROP_TO_UNASSIGNED_CODE = "EnableDropToUnassigned";
        private const string VACATION_TYPE_CODE = "VacationType";
        private const string VIDEO_UPLOAD_MAX_SIZE_MB_CODE = "VideoUploadMaxSizeMB";
        private const string USE_BLOB_STORAGE_CODE = "UseBlobStorage";
        private const string AZURE_BLOB_CONNECTION_CODE = "AzureBlobConnection";
        private const string AZURE_QUEUE_CONNECTION_CODE = "AzureQueueConnection";
        private const string BLOB_CONTAINER_CODE = "BlobContainer";

        /// <summary>
        /// The getter returns the stored array itself, so changing its elements changes this
        /// setting for every reader, and the setter keeps the caller's array rather than a copy.
        /// </summary>
        public int[] ActivitiesIDsForConversionToManagerSales
        {
            get { return activitiesIDsForConversionToManagerSales; }
            set { activitiesIDsForConversionToManagerSales = value; }
        }
        /// <summary>
        /// Reads 0 when the key was never loaded and -1 when it was loaded empty.
        /// </summary>
        public int ManagerSalesActivityID
        {
            get { return managerSalesActivityID; }
            set { managerSalesActivityID = value; }
        }

        public string EmployeeReportingTargetKPI
        {
            get { return employeeReportingTargetKPI; }
            set { employeeReportingTargetKPI = value; }
        }

        public string EmployeeReportingTargetKPI2
        {
            get { return employeeReportingTargetKPI2; }
            set { employeeReportingTargetKPI2 = value; }
        }

        public int EmployeeTargetKPIForESS
        {
            get { return employeeTargetKPIForESS; }
            set { employeeTargetKPIForESS = value; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public DayOfWeek FirstDayOfWeek
        {
            get { return firstDayOfWeek; }
            set { firstDayOfWeek = value; }
        }

        /// <summary>
        /// Defaulted to false in the constructor and loaded through Convert.ToBoolean, so a null
        /// value also turns it off.
        /// </summary>
        public bool GenerateNonSellingHoursUsingHistory
        {
            get;
            set;
        }


        /// <summary>
        /// No constructor default, so null until the HelpArticleServer key arrives; the text is
        /// then stored exactly as given.
        /// </summary>
        public string HelpArticleServer
        {
            get;
            set;
        }

        /// <summary>
        /// This endpoint and the media-services auto-properties below start as "" from the
        /// constructor, but the loader stores a null value unchanged, so readers may see either ""
        /// or null.
        /// </summary>
        public string PlanningAPIURL
        {
            get;
            set;
        }

        public string PlanningAPICallbackURL
        {
            get;
            set;
        }

        public string MediaServicesUploadURL
        {
            get;
            set;
        }

        public string MediaServicesSTSURL
        {
            get;
            set;
        }

        public string MediaServicesSubscriptionKey
        {
            get;
            set;
        }

        /// <summary>
        /// 0 until loaded; Convert.ToInt32 also maps a null value to 0.
        /// </summary>
        public int VideoUploadMaxSizeMB
        {
            get;
            set;
        }

        public string OktaMobileApplicationID
        {
            get;
            set;
        }
        /// <summary>
        /// Null until its key is loaded, then stored as given.
        /// </summary>
        public string OktaESSMobileApplicationID
        {
            get;
            set;
        }

        /// <summary>
        /// False until loaded; loading uses strict Boolean.Parse.
        /// </summary>
        public bool UnacknowlegedConfirmDialogEnabled
        {
            get;
            set;
        }

        public Byte MinutesPerSlot
        {
            get { return minutesPerSlot; }
            set { minutesPerSlot = value; }
        }

        public Byte SlotsPerSegment
        {
            get { return slotsPerSegment; }
            set { slotsPerSegment = value; }
        }

        public Boolean DisplayWeekEnding
        {
            get { return displayWeekEnding; }
            set { displayWeekEnding = value; }
        }

        public Boolean DisplayCurrentSlot
        {
            get { return displayCurrentSlot; }
            set { displayCurrentSlot = value; }
        }

        public Byte DashboardUpdate
        {
            get { return dashboardUpdate; }
            set { dashboardUpdate = value; }
        }

        public Byte DashboardOffset
        {
            get { return dashboardOffset; }
            set { dashboardOffset = value; }
        }

        public Boolean StoreCoverageParameters
        {
            get { return storeCoverageParameters; }
            set { storeCoverageParameters = value; }
        }

        public Boolean StoresRunCoverage
        {
            get { return storesRunCoverage; }
            set { storesRunCoverage = value; }
        }

        public String CoveragePattern
        {
            get { return coveragePattern; }
            set { coveragePattern = value; }
        }

        public String PowerHoursKPI
        {
            get { return powerHoursKPI; }
            set { powerHoursKPI = value; }
        }

        public String TAPath
        {
            get { return taPath; }
            set { taPath = value; }
        }

        public Byte DefaultTargetApportioningWeeks
        {
            get { return defaultTargetApportioningWeeks; }
            set { defaultTargetApportioningWeeks = value; }
        }

        public Byte MinimumSelectedWeeksForApportioning
        {
            get { return minimumSelectedWeeksForApportioning; }
            set { minimumSelectedWeeksForApportioning = value; }
        }

        public int RankOnStoreGroup
        {
            get { return rankOnStoreGroup; }
            set { rankOnStoreGroup = value; }
        }

        public Boolean DashboardCurrentSlot
        {
            get { return dashboardCurrentSlot; }
            set { dashboardCurrentSlot = value; }
        }

        public int[] EmployeeFieldsToShowInMain
        {
            get { return employeeFieldsToShowInMain; }
            set { employeeFieldsToShowInMain = value; }
        }

        public Boolean ShowRankingReport
        {
            get { return showRankingReport; }
            set { showRankingReport = value; }
        }

        public Boolean ShowFlashSalesReport
        {
            get { return showFlashSalesReport; }
            set { showFlashSalesReport = value; }
        }

        /// <summary>
        /// Exposed under the TA-prefixed name of its loader key while its field is named
        /// scheduleLockDay.
        /// </summary>
        public ScheduleLockDay TAScheduleLockDay
        {
            get { return scheduleLockDay; }
            set { scheduleLockDay = value; }
        }

        public Boolean ShowEmployeesInStatistics
        {
            get { return showEmployeesInStatistics; }
            set { showEmployeesInStatistics = value; }
        }

        public Side TAExtendSide
        {
            get { return taExtendSide; }
            set { taExtendSide = value; }
        }

        public Boolean ShowLastUpdate
        {
            get { return showLastUpdate; }
            set { showLastUpdate = value; }
        }

        public Boolean ShowTA
        {
            get { return showTA; }
            set { showTA = value; }
        }

        public Boolean EnableSoftTask
        {
            get { return enableSoftTask; }
            set { enableSoftTask = value; }
        }

        public String SoftAddLanguages
        {
            get { return softAddLanguages; }
            set { softAddLanguages = value; }
        }

        public Boolean SaveViewWithLayout
        {
            get { return saveViewWithLayout; }
            set { saveViewWithLayout = value; }
        }

        public Byte RecommendedCoverageStartThreshold
        {
            get { return recommendedCoverageStartThreshold; }
            set { recommendedCoverageStartThreshold = value; }
        }

        public Byte RecommendedCoverageEndThreshold
        {
            get { return recommendedCoverageEndThreshold; }
            set { recommendedCoverageEndThreshold = value; }
        }

        public Byte DefaultRecommenderThresholdSlotValue
        {
            get { return defaultRecommenderThresholdSlotValue; }
            set { defaultRecommenderThresholdSlotValue = value; }
        }

        public String PayrollFileDirectory
        {
            get { return payrollFileDirectory; }
            set { payrollFileDirectory = value; }
        }

        public String PayrollFileName
        {
            get { return payrollFileName; }
            set { payrollFileName = value; }
        }

        public String PayrollCompanyID
        {
            get { return payrollCompanyID; }
            set { payrollCompanyID = value; }
        }

        public int PayrollFormat
        {
            get { return payrollFormat; }
            set { payrollFormat = value; }
        }

        public Byte MinSecurityLevelForAutoReconciliation
        {
            get { return minSecurityLevelForAutoReconciliation; }
            set { minSecurityLevelForAutoReconciliation = value; }
        }

        public Boolean ShowWeather
        {
            get { return showWeather; }
            set { showWeather = value; }
        }

        public Boolean ShowCelsius
        {
            get { return showCelsius; }
            set { showCelsius = value; }
        }

        public Byte Week53Alternative
        {
            get { return week53Alternative; }
            set { week53Alternative = value; }
        }

        public Double ReforecastFactorSales
        {
            get { return reforecastFactorSales; }
            set { reforecastFactorSales = value; }
        }

        public Double ReforecastFactorHours
        {
            get { return reforecastFactorHours; }
            set { reforecastFactorHours = value; }
        }

        public String NonSellPlanning
        {
            get { return nonSellPlanning; }
            set { nonSellPlanning = value; }
        }

        public Boolean TAShowRemoveShift
        {
            get { return taShowRemoveShift; }
            set { taShowRemoveShift = value; }
        }

        public Decimal SeasonalComparisonTolerance
        {
            get { return seasonalComparisonTolerance; }
            set { seasonalComparisonTolerance = value; }
        }

        public Boolean ScheduleCompliance
        {
            get { return scheduleCompliance; }
            set { scheduleCompliance = value; }
        }

        public Boolean EnableAutoSchedule
        {
            get { return enableAutoSchedule; }
            set { enableAutoSchedule = value; }
        }

        public Boolean SegmentAccountabilityFirstLeaderOnly
        {
            get { return segmentAccountabilityFirstLeaderOnly; }
            set { segmentAccountabilityFirstLeaderOnly = value; }
        }

        public Boolean ShowGauges
        {
            get { return showGauges; }
            set { showGauges = value; }
        }

        public Boolean ExportUnicodeCSV
        {
            get { return exportUnicodeCSV; }
            set { exportUnicodeCSV = value; }
        }

        public Boolean ShowStorePerformance
        {
            get { return showStorePerformance; }
            set { showStorePerformance = value; }
        }

        /// <summary>
        /// Like the other array settings, the getter hands out the stored array itself; null means
        /// no list has been loaded or only "*" was seen.
        /// </summary>
        public int[] TAStoresToLock
        {
            get { return tAStoresToLock; }
            set { tAStoresToLock = value; }
        }

        public int MinStoreCodeLength
        {
            get { return minStoreCodeLength; }
            set { minStoreCodeLength = value; }
        }

        public Boolean EnableZonePremiums
        {
            get { return enableZonePremiums; }
            set { enableZonePremiums = value; }
        }

        public Boolean EnableDataIntegrity
        {
            get { return enableDataIntegrity; }
            set { enableDataIntegrity = value; }
        }

        public Boolean AutoGenerateOpenClose
        {
            get { return autoGenerateOpenClose; }
            set { autoGenerateOpenClose = value; }
        }

        public int MinPasswordLength
        {
            get { return minPasswordLength; }
            set { minPasswordLength = value; }
        }

        public Boolean ForcePasswordDigits
        {
            get { return forcePasswordDigits; }
            set { forcePasswordDigits = value; }
        }

        public Boolean ForcePasswordSymbols
        {
            get { return forcePasswordSymbols; }
            set { forcePasswordSymbols = value; }
        }

        public Boolean ShowActualHours
        {
            get { return showActualHours; }
            set { showActualHours = value; }
        }

        public Boolean EnhancedSecurity
        {
            get { return enhancedSecurity; }
            set { enhancedSecurity = value; }
        }

        public Byte MaxBreaksPerShift
        {
            get { return maxBreaksPerShift; }
            set { maxBreaksPerShift = value; }
        }

        public Boolean IsInternal
        {
            get { return isInternal; }
            set { isInternal = value; }
        }

        public int ScheduleStatsWeeks
        {
            get { return scheduleStatsWeeks; }
            set { scheduleStatsWeeks = value; }
        }

        public Boolean AllowEqualBorrowing
        {
            get { return allowEqualBorrowing; }
            set { allowEqualBorrowing = value; }
        }

        /// <summary>
        /// Same null and "*" meaning as TAStoresToLock, and the getter likewise returns the stored
        /// array.
        /// </summary>
        public int[] PayrollExportStores
        {
            get { return payrollExportStores; }
            set { payrollExportStores = value; }
        }

        public Boolean CalendarDashboard
        {
            get { return calendarDashboard; }
            set { calendarDashboard = value; }
        }

        public Boolean AddUnassignedShiftsToTotals
        {
            get { return addUnassignedShiftsToTotals; }
            set { addUnassignedShiftsToTotals = value; }
        }

        public Boolean DashboardCompStoresOnly
        {
            get { return dashboardCompStoresOnly; }
            set { dashboardCompStoresOnly = value; }
        }

        public Int16 BusinessDayStart
        {
            get { return businessDayStart; }
            set { businessDayStart = value; }
        }

        public Boolean DashboardYesterday
        {
            get { return dashboardYesterday; }
            set { dashboardYesterday = value; }
        }

        public int TAFormat
        {
            get { return taFormat; }
            set { taFormat = value; }
        }

        public Boolean StatisticsSegments
        {
            get { return statisticsSegments; }
            set { statisticsSegments = value; }
        }

        public Double ReforecastSPHMultiplier
        {
            get { return reforecastSPHMultiplier; }
            set { reforecastSPHMultiplier = value; }
        }

        public Boolean EnableSalesLeadership
        {
            get { return enableSalesLeadership; }
            set { enableSalesLeadership = value; }
        }

        public Boolean EnableHourlyReadReport
        {
            get { return enableHourlyReadReport; }
            set { enableHourlyReadReport = value; }
        }

        public Boolean ShowTPLH
        {
            get { return showTPLH; }
            set { showTPLH = value; }
        }

        public Boolean TAUseEmployeeStatusForAutoReconciliation
        {
            get { return tAUseEmployeeStatusForAutoReconciliation; }
            set { tAUseEmployeeStatusForAutoReconciliation = value; }
        }

        public Double  NegativeReforecastFactorHours
        {
            get { return negativeReforecastFactorHours; }
            set { negativeReforecastFactorHours = value; }
        }

        public Double NegativeReforecastFactorSales
        {
            get { return negativeReforecastFactorSales; }
            set { negativeReforecastFactorSales = value; }
        }

        public Double NegativeReforecastSPHMultiplier
        {
            get { return negativeReforecastSPHMultiplier; }
            set { negativeReforecastSPHMultiplier = value; }
        }

        public PremiumReportTypes DisplayPremiumsPayrollReports
        {
            get { return displayPremiumsPayrollReports; }
            set { displayPremiumsPayrollReports = value; }
        }

        public Boolean TreatPaidBreakAsRegularActivity
        {
            get { return treatPaidBreakAsRegularActivity; }
            set { treatPaidBreakAsRegularActivity = value; }
        }

        public Boolean UseZonesForTAOptions
        {
            get { return useZonesForTAOptions; }
            set { useZonesForTAOptions = value; }
        }

        public Boolean TAShowPaidBreak
        {
            get { return tAShowPaidBreak; }
            set { tAShowPaidBreak = value; }
        }

        public int TARounding
        {
            get { return tARounding; }
            set { tARounding = value; }
        }

        public Boolean TAIncreasingRound
        {
            get { return tAIncreasingRound; }
            set { tAIncreasingRound = value; }
        }

        public Byte? AlternateMinutesPerSlot
        {
            get { return alternateMinutesPerSlot; }
            set { alternateMinutesPerSlot = value; }
        }

        public Boolean UseExtraCheckBoxValueForColouring
        {
            get { return useExtraCheckBoxValueForColouring; }
            set { useExtraCheckBoxValueForColouring = value; }
        }

        public String ExtraCheckBoxColour
        {
            get { return extraCheckBoxColour; }
            set { extraCheckBoxColour = value; }
        }

        public Int16 DefaultAvailabilityStart
        {
            get { return defaultAvailabilityStart; }
            set { defaultAvailabilityStart = value; }
        }

        public Int16 DefaultAvailabilityEnd
        {
            get { return defaultAvailabilityEnd; }
            set { defaultAvailabilityEnd = value; }
        }

        public Int16 VideoDownloadEnd
        {
            get { return videoDownloadEnd; }
            set { videoDownloadEnd = value; }
        }

        public Int16 VideoDownloadStart
        {
            get { return videoDownloadStart; }
            set { videoDownloadStart = value; }
        }

        public String VideoURL
        {
            get { return videoURL; }
            set { videoURL = value; }
        }

        public Boolean UncheckGenerateSFL
        {
            get { return uncheckGenerateSFL; }
            set { uncheckGenerateSFL = value; }
        }

        public Double? IdealShiftLength
        {
            get { return idealShiftLength; }
            set { idealShiftLength = value; }
        }

        public Boolean PasswordCanContainUserName
        {
            get { return passwordCanContainUserName; }
            set { passwordCanContainUserName = value; }
        }

        public Byte DashboardDefaultView
        {
            get { return dashboardDefaultView; }
            set { dashboardDefaultView = value; }
        }

        public int AutoScheduleBreaksThreshold
        {
            get { return autoScheduleBreaksThreshold; }
            set { autoScheduleBreaksThreshold = value; }
        }

        public String CalendarBusinessStartDate
        {
            get { return calendarBusinessStartDate; }
            set { calendarBusinessStartDate = value; }
        }

        public Boolean UncheckGenerateNS
        {
            get { return uncheckGenerateNS; }
            set { uncheckGenerateNS = value; }
        }

        public int MaxActivitiesPerShift
        {
            get { return maxActivitiesPerShift; }
            set { maxActivitiesPerShift = value; }
        }

        /// <summary>
        /// Setting this through the property accepts any HashVersion value; only the loader's byte
        /// conversion restricts input.
        /// </summary>
        public HashVersion HashVersion
        {
            get { return hashVersion; }
            set { hashVersion = value; }
        }

        /// <summary>
        /// Exposes the field AAGWTDCompareToLY under a shorter name. The constructor and the loader
        /// write the field directly, so the property, the field and the key "AAGWTDCompareToLY" all
        /// refer to one value.
        /// </summary>
        public bool AAGWTDCompare
        {
            get
            {
                return AAGWTDCompareToLY;
            }
            set
            {
                AAGWTDCompareToLY = value;
            }
        }

        public int StoreAuditScoreMax
        {
            get { return storeAuditScoreMax; }
            set { storeAuditScoreMax = value; }
        }

        public bool AllowEditStartedTasks
        {
            get { return allowEditStartedTasks; }
            set { allowEditStartedTasks = value; }
        }

        public bool FullDayTargets
        {
            get { return fullDayTargets; }
            set { fullDayTargets = value; }
        }

        public bool AllowInsertUnpaidBreakWhenNoOtherKeyHolders
        {
            get { return allowInsertUnpaidBreakWhenNoOtherKeyHolders; }
            set { allowInsertUnpaidBreakWhenNoOtherKeyHolders = value; }
        }
        /// <summary>
        /// Not null after construction or loading, since both assign an array; a caller can still
        /// store null through this setter.
        /// </summary>
        public byte[] WeekDays
        {
            get { return weekDays; }
            set { weekDays = value; }
        }

        public int ContractManagementTieredOverHoursMaxValue
        {
            get { return contractManagementTieredOverHoursMaxValue; }
            set { contractManagementTieredOverHoursMaxValue = value; }
        }

        public PremiumEligibility PremiumEligibility
        {
            get { return premiumEligibility; }
            set { premiumEligibility = value; }
        }

        public StatEligibility StatEligibility
        {
            get { return statEligibility; }
            set { statEligibility = value; }
        }

        public bool EnableAutoScheduleCentral
        {
            get { return enableAutoScheduleCentral; }
            set { enableAutoScheduleCentral = value; }
        }

        public bool UseDefaultVacationsReport
        {
            get { return useDefaultVacationsReport; }
            set { useDefaultVacationsReport = value; }
        }

        public bool ECom
        {
            get { return eCom; }
            set { eCom = value; }
        }

        public double MaxDistance
        {
            get { return maxDistance; }
            set { maxDistance = value; }
        }


        public bool PasswordResetEnabled
        {
            get { return passwordResetEnabled; }
            set { passwordResetEnabled = value; }
        }

        /// <summary>
        /// The clamp to zero happens only in the loader; assigning a negative number here stores it
        /// as is.
        /// </summary>
        public short TimeOffRequestLockDays
        {
            get { return timeOffRequestLockDays; }
            set { timeOffRequestLockDays = value; }
        }

        public string ESSVisibleTabs
        {
            get { return essVisibleTabs;  }
            set { essVisibleTabs = value; }
        }

        public byte MaxShiftExchangesPerWeekPerStore
        {
            get { return maxShiftExchangesPerWeekPerStore; }
            set { maxShiftExchangesPerWeekPerStore = value; }
        }


        public byte AutoScheduleMinDistanceBetweenPBandUB
        {
            get { return autoScheduleMinDistanceBetweenPBandUB; }
            set { autoScheduleMinDistanceBetweenPBandUB = value; }
        }

        public bool ShowPayRateInEmployeeReports
        {
            get { return showPayRateInEmployeeReports; }
            set { showPayRateInEmployeeReports = value; }
        }

        public bool IgnoreBalancesForPTO
        {
            get { return ignoreBalancesForPTO; }
            set { ignoreBalancesForPTO = value; }
        }

        public TOILEligibility TOILEligibility
        {
            get { return toilEligibility; }
            set { toilEligibility = value; }
        }

        public bool TimeOffRequestInUnits
        {
            get { return timeOffRequestInUnits; }
            set { timeOffRequestInUnits = value; }
        }

        public short MaxTOILCap
        {
            get { return maxTOILCap; }
            set { maxTOILCap = value; }
        }


        /// <summary>
        /// The loader trims this text and ignores a null value, so after loading it is the
        /// constructor's "" or a trimmed string.
        /// </summary>
        public string TimeOffRequestFiltering
        {
            get { return timeOffRequestFiltering; }
            set { timeOffRequestFiltering = value; }
        }

        public bool ShowTimeOffRequestMessage
        {
            get { return showTimeOffRequestMessage; }
            set { showTimeOffRequestMessage = value; }
        }

        public bool HelpArticlesEnabled
        {
            get { return helpArticlesEnabled; }
            set { helpArticlesEnabled = value; }
        }

        public string AttachmentPathDirectory
        {
            get { return attachmentPathDirectory; }
            set { attachmentPathDirectory = value; }
        }

        public bool ShowCustomRecommendedCoverage
        {
            get { return showCustomRecommendedCoverage; }
            set { showCustomRecommendedCoverage = value; }
        }


        public bool ApplyMultiplierToTOIL
        {
            get { return applyMultiplierToTOIL; }
            set { applyMultiplierToTOIL = value; }
        }

        public int AuthenticationType
        {
            get { return authenticationType; }
            set { authenticationType = value; }
        }

        public string AuthenticationApplicationID
        {
            get { return authenticationApplicationID; }
            set { authenticationApplicationID = value; }
        }

        public string AuthenticationURL
        {
            get { return authenticationURL; }
            set { authenticationURL = value; }
        }

        public string AuthenticationLanguageString
        {
            get { return authenticationLanguageString; }
            set { authenticationLanguageString = value; }
        }
     
        public string AuthenticationRedirectURL
        {
            get { return authenticationRedirectURL; }
            set { authenticationRedirectURL = value; }
        }

        public string AuthenticationGraphURL
        {
            get { return authenticationGraphURL; }
            set { authenticationGraphURL = value; }
        }

        public bool UseInteractionCode 
        {
            get { return useInteractionCode; }
            set { useInteractionCode = value; }
        }


        public Boolean ExcelTabs
        {
            get { return excelTabs; }
            set { excelTabs = value; }
        }

        public Boolean AAGManualSalesLeadership
        {
            get { return aAGManualSalesLeadership; }
            set { aAGManualSalesLeadership = value; }
        }

        public int DefaultSalesActivityID
        {
            get { return defaultSalesActivityID; }
            set { defaultSalesActivityID = value; }
        }

        public string MobileServicesURL
        {
            get { return mobileServicesURL; }
            set { mobileServicesURL = value; }
        }


        public string MobileServicesName
        {
            get { return mobileServicesName; }
            set { mobileServicesName = value; }
        }

        public string ClientPrefix
        {
            get { return clientPrefix; }
            set { clientPrefix = value; }
        }

        public string AuthenticationResourceAppID
        {
            get { return authenticationResourceAppID; }
            set { authenticationResourceAppID = value; }
        }

        public string AuthenticationTenantID
        {
            get { return authenticationTenantID; }
            set { authenticationTenantID = value; }
        }
        
        public double ShiftExchangeManagerExpirationHours
        {
            get { return shiftExchangeManagerExpirationHours; }
            set { shiftExchangeManagerExpirationHours = value; }
        }

        public Boolean AcknowledgeScheduleBeforePosting
        {
            get { return acknowledgeScheduleBeforePosting; }
            set { acknowledgeScheduleBeforePosting = value; }
        }

        public LMEALEligibility LMEALEligibility
        {
            get { return lmealEligibility; }
            set { lmealEligibility = value; }
        }

        public bool ApplyLMEALEligibility
        {
            get { return applyLMEALEligibility; }
            set { applyLMEALEligibility = value; }
        }

        public string PayrollFileDelimiter
        {
            get { return payrollFileDelimiter; }
            set { payrollFileDelimiter = value; }
        }

        public int ScheduleTimeSlot
        {
            get { return scheduleTimeSlot; }
            set { scheduleTimeSlot = value; }
        }

        public OTEligibility OTEligibility
        {
            get { return otEligibility; }
            set { otEligibility = value; }
        }

        public Boolean AutoApproveShiftExchanges
        {
            get { return autoApproveShiftExchanges; }
            set { autoApproveShiftExchanges = value; }
        }

        /// <summary>
        /// By the time anyone reads this, the lookup has already succeeded, because a failed lookup
        /// throws in the constructor or the loader instead of storing anything.
        /// </summary>
        public TimeZoneInfo DefaultTimeZone
        {
            get { return defaultTimeZone; }
            set { defaultTimeZone = value; }
        }

        public bool IgnoreClosedHoursForApportioning
        {
            get { return ignoreClosedHoursForApportioning; }
            set { ignoreClosedHoursForApportioning = value; }
        }

        public bool UseEmployeeSalesInReporting
        {
            get { return useEmployeeSalesInReporting; }
            set { useEmployeeSalesInReporting = value; }
        }

        public bool EnableDropToUnassigned
        {
            get { return enableDropToUnassigned; }
            set { enableDropToUnassigned = value; }
        }

        public VacationTypes VacationType
        {
            get { return vacationType; }
            set { vacationType = value; }
        }
        /// <summary>
        /// Blank-to-null is applied only by the loader; this setter stores whatever it receives.
        /// </summary>
        public string AzureBlobConnection
        {
            get { return azureBlobConnection; }
            set { azureBlobConnection = value; }
        }
        public string AzureQueueConnection
        {
            get { return azureQueueConnection; }
            set { azureQueueConnection = value; }
        }

        public bool UseBlobStorage
        {
            get { return useBlobStorage; }
            set { useBlobStorage = value; }
        }
        public string BlobContainer
        {
            get { return blobContainer; }
            set { blobContainer = value; }
        }

        #region Other

        public Boolean AllowAutoGenerateNonSellingOnly
        {
            get;
            set;
        }

        public string MainMobileServicesURL
        {
            get;
            set;
        }

        public Boolean ShowSalesLeadership
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor default, so 0 until the ScheduleLockTimeOut key is loaded; after loading
        /// it is 180 for missing, unparsable or zero text.
        /// </summary>
        public int ScheduleLockTimeOutSeconds
        {
            get;
            set;
        }

        /// <summary>
        /// UseScheduleApi and the two AutoGenerateSchedule strings get no constructor default:
        /// false and null until loaded, and loading maps empty strings to null.
        /// </summary>
        public bool UseScheduleApi
        {
            get;
            set;
        }

        public string AutoGenerateScheduleServer
        {
            get;
            set;
        }

        public string AutoGenerateScheduleApiKey
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Sets the starting value of most settings so an object that never receives a key is still
        /// usable; AddSystemOption then overwrites individual values. Fields not assigned here,
        /// such as scheduleCompliance, reforecastFactorHours, videoDownloadStart, scheduleLockDay
        /// and taExtendSide, keep the C# defaults of false, 0, null or the enum's zero member. Some
        /// lines use property setters and others write fields directly; because those setters only
        /// assign, the result is the same.
        /// </summary>
        public SystemOptions()
        {
            // Null rather than "" is the "no KPI" marker, matching what the loader produces for
            // empty text.
            this.employeeReportingTargetKPI = null;
            this.employeeReportingTargetKPI2 = null;
            this.employeeTargetKPIForESS = 1;
            // These bounds are never touched by the loader, so they stay open-ended unless a
            // caller sets them.
            this.startDate = DateTime.MinValue;
            this.endDate = DateTime.MaxValue;
            // 30 is also the starting value of scheduleTimeSlot; the loader updates each from its
            // own key, so nothing keeps them equal after loading.
            this.minutesPerSlot = 30;
            this.slotsPerSegment = 4;
            this.displayWeekEnding = true;
            this.displayCurrentSlot = false;
            this.dashboardUpdate = 30;
            this.dashboardOffset = 5;
            this.storeCoverageParameters = true;
            this.storesRunCoverage = true;
            this.coveragePattern = null;
            this.powerHoursKPI = null;
            this.taPath = null;
            this.defaultTargetApportioningWeeks = 0;
            this.minimumSelectedWeeksForApportioning = 0;
            this.rankOnStoreGroup = 0;
            this.dashboardCurrentSlot = false;
            this.employeeFieldsToShowInMain = null;
            this.showRankingReport = false;
            this.showFlashSalesReport = false;
            this.showEmployeesInStatistics = false;
            this.showLastUpdate = false;
            this.showTA = false;
            this.enableSoftTask = false;
            // "" here, unlike the null used for most other text defaults in this constructor.
            this.softAddLanguages = String.Empty;
            this.saveViewWithLayout = false;
            this.recommendedCoverageStartThreshold = 0;
            this.recommendedCoverageEndThreshold = 0;
            // 2 is the only non-zero recommender default; the two coverage thresholds above it
            // start at 0.
            this.defaultRecommenderThresholdSlotValue = 2;
            this.payrollCompanyID = null;
            this.payrollFileDirectory = null;
            this.payrollFileName = null;
            // The same 1 that the loader falls back to for an unparsable PayrollFormat.
            this.payrollFormat = 1;
            // Byte default 3, replaced by any loaded value from 0 to 255.
            this.minSecurityLevelForAutoReconciliation = 3;
            this.showWeather = false;
            this.showCelsius = true;
            // The loader replaces this with any byte value.
            this.week53Alternative = 52;
            this.seasonalComparisonTolerance = 0;
            this.enableAutoSchedule = false;
            this.showGauges = false;
            this.exportUnicodeCSV = false;
            this.showStorePerformance = false;
            this.tAStoresToLock = null;
            this.minStoreCodeLength = 0;
            this.autoGenerateOpenClose = false;
            // Zone premiums and data integrity start enabled; the loader turns any text other than
            // "true" in any letter case into false, so a present but malformed value disables
            // them.
            this.enableZonePremiums = true;
            this.enableDataIntegrity = true;
            this.showActualHours = false;
            // Byte.MaxValue, the top of the field's range.
            this.maxBreaksPerShift = 255;
            this.isInternal = false;
            // Int32 default 1, replaced by Int32.Parse on load.
            this.scheduleStatsWeeks = 1;
            this.allowEqualBorrowing = false;
            this.payrollExportStores = null;
            this.calendarDashboard = false;                    
            this.dashboardCompStoresOnly = false;
            this.dashboardYesterday = false;
            this.taFormat = 1;
            this.businessDayStart = 0;
            this.statisticsSegments = false;
            // -1 for the SPH multiplier here and for the three negative reforecast values below.
            this.reforecastSPHMultiplier = -1;
            this.tAUseEmployeeStatusForAutoReconciliation = false;
            this.enableSalesLeadership = false;
            this.enableHourlyReadReport = false;
            this.showTPLH = false;
            this.negativeReforecastFactorHours = -1;
            this.negativeReforecastFactorSales = -1;
            this.negativeReforecastSPHMultiplier = -1;
            // None until a byte-sized number is loaded for the premiums report key.
            this.displayPremiumsPayrollReports = PremiumReportTypes.None;
            this.treatPaidBreakAsRegularActivity = false;
            this.useZonesForTAOptions = false;
            // Null means no alternate slot length; the loader produces null again for any unusable
            // text.
            alternateMinutesPerSlot = null;
            useExtraCheckBoxValueForColouring = false;
            extraCheckBoxColour = null;
            // Matches DayOfWeek 0, which is also what the loader gives for a null value.
            firstDayOfWeek = DayOfWeek.Sunday;
            defaultAvailabilityStart = 420;
            defaultAvailabilityEnd = 1320;
            enableHourlyReadReport = false;
            // uncheckGenerateSFL starts true while uncheckGenerateNS, further down, starts false.
            uncheckGenerateSFL = true;
            idealShiftLength = null;
            // Starts true, while minPasswordLength is not assigned here and stays 0 and both
            // force-password flags stay false.
            passwordCanContainUserName = true;
            dashboardDefaultView = 1;
            autoScheduleBreaksThreshold = 60;
            calendarBusinessStartDate = null;
            uncheckGenerateNS = false;
            // The same -1 the loader stores for empty or unparsable text.
            maxActivitiesPerShift = -1;
            // The loader later replaces this by casting a byte, so any numeric member can arrive.
            hashVersion = HashVersion.SHA256;
            allowEditStartedTasks = false;
            fullDayTargets = false;
            // From here several defaults go through property setters; each only assigns its field,
            // so this matches a direct field write.
            AllowInsertUnpaidBreakWhenNoOtherKeyHolders = true;
            AAGWTDCompareToLY = true;
            StoreAuditScoreMax = 10;
            // An empty, non-null array, so readers can enumerate it without a null check until a
            // caller stores null.
            WeekDays = new byte[] { };
            ContractManagementTieredOverHoursMaxValue = 60;
            PremiumEligibility = PremiumEligibility.Individually;
            StatEligibility = StatEligibility.Individually;
            EnableAutoScheduleCentral = false;
            UseDefaultVacationsReport = true;
            ECom = false;
            // Same -1 the loader restores for a null value.
            MaxDistance = -1;
            // "" here, but the loader stores its text as given, null included.
            ESSVisibleTabs = "";
            TimeOffRequestLockDays = 0;
            this.maxShiftExchangesPerWeekPerStore = 0;
            // Byte default 60; the loader accepts 0-255.
            autoScheduleMinDistanceBetweenPBandUB = 60;
            showPayRateInEmployeeReports = false;
            ignoreBalancesForPTO = false;
            TOILEligibility = TOILEligibility.Individually;
            TimeOffRequestInUnits = false;
            MaxTOILCap = 0;
            // Both start as ""; the loader skips null for these two, so loading never makes them
            // null.
            TimeOffRequestFiltering = string.Empty;
            AttachmentPathDirectory = string.Empty;
            this.showTimeOffRequestMessage = false;
            // Starts true, but Convert.ToBoolean in the loader turns a null value into false;
            // ShowCustomRecommendedCoverage below behaves the same way.
            HelpArticlesEnabled = true;
            this.showCustomRecommendedCoverage = true;
            // Auth settings start at 0 and "" so string readers never meet null unless a null
            // value is loaded.
            AuthenticationType = 0;
            AuthenticationApplicationID = "";
            AuthenticationURL = "";
            AuthenticationLanguageString = "";
            AuthenticationRedirectURL = "";
            AuthenticationGraphURL = "";
            UseInteractionCode = false;
            ExcelTabs = false;
            AAGManualSalesLeadership = false;
            // -1 here, while the loader stores 0 for a null value.
            DefaultSalesActivityID = -1;
            MobileServicesURL = "";
            MobileServicesName = "";
            ClientPrefix = "";
            AuthenticationResourceAppID = "";
            AuthenticationTenantID = "";
            ShiftExchangeManagerExpirationHours = 0;
            AcknowledgeScheduleBeforePosting = false;
            LMEALEligibility = LMEALEligibility.Individually;
            ApplyLMEALEligibility = false;
            // A comma, which the loader also restores for empty text.
            payrollFileDelimiter = ",";
            scheduleTimeSlot = 30;

            this.otEligibility = OTEligibility.Individually;
            this.autoApproveShiftExchanges = false;
            // Resolves the machine's local zone again through its own ID, the same lookup the
            // loader uses for an empty DefaultTimeZone value; any exception from
            // FindSystemTimeZoneById propagates out of the constructor.
            this.defaultTimeZone = TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfo.Local.Id);
            this.ignoreClosedHoursForApportioning = false;
            useEmployeeSalesInReporting = false;
            this.enableDropToUnassigned = true;
            this.vacationType = VacationTypes.Hours;
            // Null connection strings, which the loader also keeps for blank text.
            this.azureBlobConnection = null;
            this.azureQueueConnection = null;
            this.useBlobStorage = false;
            this.BlobContainer = null;
            // Auto-properties given defaults here; HelpArticleServer, OktaESSMobileApplicationID,
            // VideoUploadMaxSizeMB, UseScheduleApi, the two AutoGenerateSchedule strings,
            // UnacknowlegedConfirmDialogEnabled and ScheduleLockTimeOutSeconds are not, so they
            // start as null, 0 or false. ScheduleLockTimeOutSeconds therefore reads 0, not 180,
            // until its key arrives.
            this.GenerateNonSellingHoursUsingHistory = false;
            this.PlanningAPIURL = "";
            this.PlanningAPICallbackURL = "";
            this.MediaServicesUploadURL = "";
            this.MediaServicesSTSURL = "";
            this.MediaServicesSubscriptionKey = "";
            this.applyMultiplierToTOIL = false;
            AllowAutoGenerateNonSellingOnly = false;
            MainMobileServicesURL = "";
            // Starts true, while Convert.ToBoolean in the loader maps a null value to false.
            ShowSalesLeadership = true;
        }

        /// <summary>
        /// Applies one stored setting, identified by its key text, to this object. The switch
        /// compares the key with the constants by exact, case-sensitive equality; a key that
        /// matches no case, a null key included, changes nothing, so a misspelled key leaves its
        /// setting at the default. Each case parses the value and overwrites one setting, so
        /// calling again with the same key replaces the earlier result. A parse exception leaves
        /// the settings from earlier calls in place and the failing setting at its old value.
        /// </summary>
        public void AddSystemOption(String systemOption, String value)
        {
            switch (systemOption)
            {
                // Byte.Parse uses the current culture and allows surrounding whitespace and a
                // leading sign: " 15" gives 15, "" throws FormatException, "256" throws
                // OverflowException and null throws ArgumentNullException.
                case MINUTES_PER_SLOT_CODE:
                    this.minutesPerSlot = Byte.Parse(value);
                    break;
                case SLOTS_PER_SEGMENT_CODE:
                    this.slotsPerSegment = Byte.Parse(value);
                    break;
                // Strict boolean form: Boolean.Parse accepts only "true" or "false" in any letter
                // case with surrounding whitespace, so "1", "yes" or "" throw FormatException and
                // null throws ArgumentNullException. Many keys below use this form.
                case USE_SCHEDULE_API:
                    UseScheduleApi = Boolean.Parse(value);
                    break;
                case AUTO_GEN_SCH_SERVER:
                    // Empty text becomes null, so consumers test only for null; whitespace-only
                    // text is not empty and is kept.
                    AutoGenerateScheduleServer = String.IsNullOrEmpty(value) ? null : value;
                    break;
                case AUTO_GEN_SCH_API_KEY:
                    AutoGenerateScheduleApiKey = String.IsNullOrEmpty(value) ? null : value;
                    break;
                case DISPLAY_WEEK_ENDING_CODE:
                    this.displayWeekEnding = Boolean.Parse(value);
                    break;
                case DISPLAY_CURRENT_SLOT_CODE:
                    this.displayCurrentSlot = Boolean.Parse(value);
                    break;
                case DASHBOARD_UPDATE_CODE:
                    this.dashboardUpdate = Byte.Parse(value);
                    break;
                case DASHBOARD_OFFSET_CODE:
                    this.dashboardOffset = Byte.Parse(value);
                    break;
                case STORE_COVERAGE_PARAMS_CODE:
                    this.storeCoverageParameters = Boolean.Parse(value);
                    break;
                case STORES_RUN_COVERAGE_CODE:
                    this.storesRunCoverage = Boolean.Parse(value);
                    break;
                case COVERAGE_PATTERN_CODE:
                    // As above, null and "" both give null and any other text, spaces included, is
                    // stored unchanged.
                    this.coveragePattern = String.IsNullOrEmpty(value) ? null : value;
                    break;                               
                case POWER_HOURS_KPI_CODE:
                    this.powerHoursKPI = String.IsNullOrEmpty(value) ? null : value;
                    break;
                case TA_PATH_CODE:
                    this.taPath = String.IsNullOrEmpty(value) ? null : value;
                    break;
                // Both apportioning week counts are bytes, so values above 255 throw.
                case DEFAULT_TARGET_APPORTIONING_WEEKS_CODE:
                    this.defaultTargetApportioningWeeks = Byte.Parse(value);
                    break; 
                case MINIMUM_SELECTED_WEEKS_FOR_APPORTIONING_CODE:
                    this.minimumSelectedWeeksForApportioning = Byte.Parse(value);
                    break;                               
                // Int32.Parse: non-numeric or empty text throws and leaves the previous value.
                case RANK_ON_STORE_GROUP_CODE:
                    this.rankOnStoreGroup = Int32.Parse(value);
                    break;        
                case DASHBOARD_CURRENT_SLOT_CODE:
                    this.dashboardCurrentSlot = Boolean.Parse(value);
                    break;
                // Converts a comma-separated list into a new int array, trimming each token: "3, 5
                // ,8" gives {3, 5, 8}. Every token must be an integer; "" splits into one empty
                // token that Convert.ToInt32 rejects with FormatException, "3,,5" fails the same
                // way, and a null value throws before splitting. The new array replaces the old
                // one whole.
                case EMPLOYEE_FIELDS_TO_SHOW_IN_MAIN_CODE:
                    String[] splitResult = value.Split(',');
                    int[] idValues = new int[splitResult.Length];
                    for(int i = 0 ; i < splitResult.Length ; i++)
                    {
                        idValues[i] = Convert.ToInt32(splitResult[i].Trim());
                    }
                    this.employeeFieldsToShowInMain = idValues;
                    break;
                // Lenient boolean form: the text is upper-cased and compared with "TRUE", so
                // "true", "True" or "TRUE" give true, and every other string, including "1", "yes"
                // or " true" with a leading space, gives false without throwing. A null value
                // throws NullReferenceException from ToUpper. Several keys below use this form.
                case SHOW_RANKING_REPORT:
                    showRankingReport = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case SHOW_FLASH_SALES_REPORT:
                    showFlashSalesReport = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case SHOW_EMPLOYEES_IN_STATISTICS:
                    showEmployeesInStatistics = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                // Convert.ToInt16 then a cast: the cast does not check that the number names a
                // defined ScheduleLockDay member, so "9" is stored even without a matching member.
                // A null value converts to 0 and selects the zero member.
                case TA_SCHEDULE_LOCK_DAY_CODE:
                    scheduleLockDay = (ScheduleLockDay)Convert.ToInt16(value);
                    break;
                // Only "RIGHT" in any letter case selects Side.Right; any other text, "" included,
                // selects Side.Left, and null throws from ToUpper.
                case TA_EXTEND_SIDE_CODE:
                    taExtendSide = (value.ToUpper() == "RIGHT") ? Side.Right : Side.Left;
                    break;
                case SHOW_LAST_UPDATE_CODE:
                    showLastUpdate = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case SHOW_TA_CODE:
                    showTA = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case ENABLE_SOFT_TASK_CODE:
                    enableSoftTask = Boolean.Parse(value);
                    break;
                // Strict Boolean.Parse; this is the only way the auto-property leaves false apart
                // from its setter.
                case UNACKNOWLEGED_CONFIRM_DIALOG_ENABLED_CODE:
                    UnacknowlegedConfirmDialogEnabled = Boolean.Parse(value);
                    break;
                // Stored exactly as received: no trimming and no empty-to-null step, so a null
                // value replaces the constructor's "" with null.
                case SOFT_ADD_LANGUAGES_CODE:
                    softAddLanguages = value;
                    break;
                case SAVE_VIEW_WITH_LAYOUT_CODE:
                    saveViewWithLayout = Boolean.Parse(value);
                    break;
                // The three recommender values are bytes; each must parse within 0-255.
                case RECOMMENDED_COVERAGE_START_THRESHOLD_CODE:
                    recommendedCoverageStartThreshold = Byte.Parse(value);
                    break;
                case RECOMMENDED_COVERAGE_END_THRESHOLD_CODE:
                    recommendedCoverageEndThreshold = Byte.Parse(value);
                    break;
                case DEFAULT_RECOMMENDER_THRESHOLD_SLOT_VALUE_CODE:
                    defaultRecommenderThresholdSlotValue = Byte.Parse(value);
                    break;
                // The three payroll text settings use the empty-to-null rule, so a blank
                // directory, name or company ID reads as null.
                case PAYROLL_FILE_DIRECTORY_CODE:
                    payrollFileDirectory = String.IsNullOrEmpty(value) ? null : value;
                    break;
                case PAYROLL_FILE_NAME_CODE:
                    payrollFileName = String.IsNullOrEmpty(value) ? null : value;
                    break;
                case PAYROLL_COMPANY_ID_CODE:
                    payrollCompanyID = String.IsNullOrEmpty(value) ? null : value;
                    break;
                // Lenient integer form: TryParse never throws, and any text that is not an Int32,
                // null, "" and "2.0" included, sets 1; "2" gives 2.
                case PAYROLL_FORMAT_CODE:
                    int format;
                    if (Int32.TryParse(value, out format) == true)
                    {
                        payrollFormat = format;
                    }
                    else
                    {
                        payrollFormat = 1;
                    }
                    break;
                // Byte.Parse, replacing the constructor's 3.
                case MIN_SECURITY_LEVEL_FOR_AUTO_RECONCILIATION_CODE:
                    minSecurityLevelForAutoReconciliation = Byte.Parse(value);
                    break;
                case SHOW_WEATHER_CODE:
                    showWeather = Boolean.Parse(value);
                    break;
                case SHOW_CELSIUS_CODE:
                    showCelsius = Boolean.Parse(value);
                    break;
                // Byte.Parse; "53" or "52" are both accepted, as is any other byte value.
                case WEEK_53_ALTERNATIVE_CODE:
                    week53Alternative = Byte.Parse(value);
                    break;
                // Parsed with the invariant culture, so the dot is always the decimal separator
                // whatever the server's regional settings: "1.25" gives 1.25. The default style
                // also allows commas as thousands separators, so "1,25" gives 125 instead of
                // failing.
                case REFORECAST_FACTOR_HOURS_CODE:
                    reforecastFactorHours = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case REFORECAST_FACTOR_SALES_CODE:
                    reforecastFactorSales = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // Stored upper-cased with the current culture's rules, so "weekly" is kept as
                // "WEEKLY" and readers comparing against it should use upper-case text; null
                // throws from ToUpper.
                case NON_SELL_PLANNING_CODE:
                    nonSellPlanning = value.ToUpper();
                    break;
                case TA_SHOW_REMOVE_SHIFT_CODE:
                    taShowRemoveShift = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                // Decimal.Parse with the invariant culture: "0.05" gives 0.05, and commas are
                // again read as thousands separators.
                case SEASONAL_COMPARISON_TOLERANCE_CODE:
                    seasonalComparisonTolerance = Decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // Uses "ON" instead of "TRUE": "on" or "On" enable it, while "true" leaves it
                // false.
                case SCHEDULE_COMPLIANCE_CODE:                    
                    scheduleCompliance = (value.ToUpper() == "ON") ? true : false;
                    break;
                case ENABLE_AUTO_SCHEDULE_CODE:
                    enableAutoSchedule = value.ToUpper() == "TRUE" ? true : false;
                    break;
                // Only the exact text "1" enables it; "true", " 1" and "01" all give false.
                case SEGMENT_ACCOUNTABILITY_FIRST_LEADER_ONLY_CODE:
                    segmentAccountabilityFirstLeaderOnly = value == "1" ? true : false;
                    break;
                case SHOW_GAUGES_CODE:
                    showGauges = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case EXPORT_UNICODE_CSV_CODE:
                    exportUnicodeCSV = Boolean.Parse(value);
                    break;
                case SHOW_STORE_PERFORMANCE_CODE:
                    showStorePerformance = Boolean.Parse(value);
                    break;
                // An asterisk leaves the current list untouched, null by default or whatever an
                // earlier call loaded. Other text is split on commas, trimmed and converted to
                // integers, so "101, 102" gives {101, 102}; a null value passes the "*" check and
                // then throws NullReferenceException on Split.
                case TA_STORES_TO_LOCK_CODE:
                    if (value != "*")
                    {
                        String[] splitWasResult = value.Split(',');
                        int[] storeCodes = new int[splitWasResult.Length];
                        for (int i = 0; i < splitWasResult.Length; i++)
                        {
                            storeCodes[i] = Convert.ToInt32(splitWasResult[i].Trim());
                        }
                        this.tAStoresToLock = storeCodes;
                    }
                    break;
                // Int32.Parse; any negative or zero value is stored as given.
                case MIN_STORE_CODE_LENGTH_CODE:
                    this.minStoreCodeLength = Int32.Parse(value);
                    break;
                case AUTO_GENERATE_OPEN_CLOSE_CODE:
                    this.autoGenerateOpenClose = Boolean.Parse(value);
                    break;
                // Lenient "TRUE" comparison, so anything else switches these default-true settings
                // off.
                case ENABLE_ZONE_PREMIUMS_CODE:
                    this.enableZonePremiums = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case ENABLE_DATA_INTEGRITY_CODE:
                    this.enableDataIntegrity = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                // The three password settings use Int32.Parse and strict Boolean.Parse, so
                // malformed text throws.
                case MIN_PASSWORD_LENGTH:                    
                    this.minPasswordLength = Int32.Parse(value);
                    break;
                case FORCE_PASSWORD_DIGITS:
                    this.forcePasswordDigits = Boolean.Parse(value);
                    break;
                case FORCE_PASSWORD_SYMBOLS:
                    this.forcePasswordSymbols = Boolean.Parse(value);
                    break;
                // Same "ON" rule as ScheduleCompliance.
                case ENHANCED_SECURITY_CODE:
                    this.enhancedSecurity = value.ToUpper() == "ON" ? true : false;
                    break;
                case SHOW_ACTUAL_HOURS_CODE:
                    this.showActualHours = Boolean.Parse(value);
                    break;
                // Byte.Parse keeps the value within 0-255; "0" is accepted.
                case MAX_BREAKS_PER_SHIFT_CODE:
                    this.maxBreaksPerShift = Byte.Parse(value);
                    break;
                case IS_INTERNAL_CODE:
                    this.isInternal = Boolean.Parse(value);
                    break;
                // Int32.Parse replacing the constructor's 1.
                case SCHEDULE_STATS_WEEKS_CODE:
                    this.scheduleStatsWeeks = Int32.Parse(value);
                    break;
                case ALLOW_EQUAL_BORROWING_CODE:
                    this.allowEqualBorrowing = Boolean.Parse(value);
                    break;
                // Same "*" rule and list parsing as TAStoresToLock: an asterisk keeps the existing
                // list, null by default.
                case PAYROLL_EXPORT_STORES_CODE:
                    if (value != "*")
                    {
                        String[] splitResult2 = value.Split(',');
                        int[] payrollStoreCodes = new int[splitResult2.Length];
                        for (int i = 0; i < splitResult2.Length; i++)
                        {
                            payrollStoreCodes[i] = Convert.ToInt32(splitResult2[i].Trim());
                        }
                        this.payrollExportStores = payrollStoreCodes;
                    }
                    break;
                case CALENDAR_DASHBOARD_CODE:
                    this.calendarDashboard = Boolean.Parse(value);
                    break;
                case ADD_UNASSIGNED_SHIFTS_TO_TOTALS_CODE:
                    this.addUnassignedShiftsToTotals = Boolean.Parse(value);
                    break;                
                case DASHBOARD_COMP_STORES_ONLY_CODE:
                    this.dashboardCompStoresOnly = Boolean.Parse(value);
                    break;                
                case DASHBOARD_YESTERDAY_CODE:
                    this.dashboardYesterday = Boolean.Parse(value);
                    break;                
                // Same lenient integer form as PayrollFormat: unparsable text, null included, sets
                // 1.
                case TA_FORMAT_CODE:
                    int j;
                    if (Int32.TryParse(value, out j) == true)
                    {
                        this.taFormat = j;
                    }
                    else
                    {
                        this.taFormat = 1;
                    }
                    break;
                // Int16.Parse: "360" gives 360, "40000" throws OverflowException.
                case BUSINESS_DAY_START_CODE:
                    this.businessDayStart = Int16.Parse(value);
                    break;
                case STATISTICS_SEGMENTS_CODE:
                    this.statisticsSegments = Boolean.Parse(value);
                    break;
                // Invariant-culture parse like the reforecast factors; a loaded value replaces the
                // -1 default, sign included.
                case REFORECAST_SPH_MULTIPLIER_CODE:
                    this.reforecastSPHMultiplier = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case ENABLE_SALES_LEADERSHIP_CODE:
                    this.enableSalesLeadership = Boolean.Parse(value);
                    break;
                case SHOW_TPLH_CODE:
                    this.showTPLH = Boolean.Parse(value);
                    break;
                case TA_USE_EMPLOYEE_STATUS_FOR_AR_CODE:
                    this.tAUseEmployeeStatusForAutoReconciliation = Boolean.Parse(value);
                    break;
                // Same invariant-culture parse as the positive factors; the sign is taken from the
                // text, so "0.5" stores a positive number.
                case NEGATIVE_REFORECAST_FACTOR_HOURS:
                    this.negativeReforecastFactorHours = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case NEGATIVE_REFORECAST_FACTOR_SALES:
                    this.negativeReforecastFactorSales = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case NEGATIVE_REFORECAST_SPH_MULTIPLIER:
                    this.negativeReforecastSPHMultiplier = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // The text is converted to Int16 and then to byte before the enum cast, so only
                // 0-255 survive: "2" gives member value 2, "-1" or "300" throw OverflowException
                // in Convert.ToByte, and "2.5" throws FormatException. The cast does not check
                // that the number is a defined member.
                case DISPLAY_PREMIUMS_PAYROLL_REPORTS:
                    this.displayPremiumsPayrollReports = (PremiumReportTypes)Convert.ToByte(Convert.ToInt16(value));
                    break;
                case TREAT_PAID_BREAK_AS_REGULAR_ACTIVITY:
                    this.treatPaidBreakAsRegularActivity = Boolean.Parse(value);
                    break;
                case USE_ZONES_FOR_TA_OPTIONS_CODE:
                    this.useZonesForTAOptions = Boolean.Parse(value);
                    break;
                case TA_SHOW_PAID_BREAK_CODE:
                    this.tAShowPaidBreak = Boolean.Parse(value);
                    break;
                // Int32.Parse; no range is imposed on the rounding value.
                case TA_ROUNDING_CODE:
                    this.tARounding = Int32.Parse(value);
                    break;
                case TA_INCREASING_ROUND_CODE:
                    this.tAIncreasingRound = Boolean.Parse(value);
                    break;
                // Never throws: null or "" skip parsing, and text Byte.TryParse rejects, such as
                // "abc" or "300", also gives null. "15" gives 15. Each branch writes the field, so
                // a bad value also clears a number loaded earlier.
                case ALTERNATIVE_MINUTES_PER_SLOT_CODE:
                    if (!string.IsNullOrEmpty(value))
                    {
                        byte result;
                        if (Byte.TryParse(value, out result))
                        {
                            this.alternateMinutesPerSlot = result;
                        }
                        else
                        {
                            this.alternateMinutesPerSlot = null;
                        }
                    }
                    else
                    {
                        this.alternateMinutesPerSlot = null;
                    }
                    break;
                case USE_EXTRA_CHECK_BOX_VALUE_FOR_COLOURING_CODE:
                    this.useExtraCheckBoxValueForColouring = Boolean.Parse(value);
                    break;
                // Empty-to-null rule; any non-empty colour text is stored without checking its
                // format.
                case EXTRA_CHECK_BOX_COLOUR_CODE:
                    this.extraCheckBoxColour = String.IsNullOrEmpty(value) ? null : value;
                    break;
                // Both availability bounds use Int16.Parse; nothing here checks that start lies
                // before end.
                case DEFAULT_AVAILABILITY_START_CODE:
                    defaultAvailabilityStart = Int16.Parse(value);
                    break;
                case DEFAULT_AVAILABILITY_END_CODE:
                    defaultAvailabilityEnd = Int16.Parse(value);
                    break;
                // Int16.Parse for both video bounds, again with no ordering check between them.
                case VIDEO_DOWNLOAD_START_CODE:
                    videoDownloadStart = Int16.Parse(value);
                    break;
                case VIDEO_DOWNLOAD_END_CODE:
                    videoDownloadEnd = Int16.Parse(value);
                    break;
                // Trimmed before storing, so whitespace around the URL is dropped; "" stays "" and
                // null throws NullReferenceException from Trim.
                case VIDEO_URL_CODE:
                    videoURL = value.Trim();
                    break;
                // Both report KPIs use the empty-to-null rule.
                case EMPLOYEE_REPORTING_TARGET_KPI_CODE:
                    employeeReportingTargetKPI = String.IsNullOrEmpty(value) ? null : value;
                    break;
                case EMPLOYEE_REPORTING_TARGET_KPI_2_CODE:
                    employeeReportingTargetKPI2 = String.IsNullOrEmpty(value) ? null : value;
                    break;
                // Int32.Parse replacing the constructor's 1.
                case EMPLOYEE_TARGET_KPI_FOR_ESS:
                    employeeTargetKPIForESS = Int32.Parse(value);
                    break;
                // Matched by the key text "EnableHourlyReadReport"; parsed strictly.
                case ENABLE_HOURLY_ARAD_REPORT_CODE:
                    this.enableHourlyReadReport = Boolean.Parse(value);
                    break;
                case UNCHECK_GENERATE_SFL_CODE:
                    uncheckGenerateSFL = Boolean.Parse(value);
                    break;
                // Nullable and never throws: null or "" gives null, and other text is parsed with
                // NumberStyles.Number in the invariant culture. That style allows a sign, a
                // decimal point and comma thousands separators but no exponent, so "7.5" gives
                // 7.5, "7,5" gives 75 and "7.5e0" fails and gives null.
                case IDEAL_SHIFT_LENGTH_CODE:
                    if (!string.IsNullOrEmpty(value))
                    {
                        double result;
                        if (Double.TryParse(value, 
                            System.Globalization.NumberStyles.Number, 
                            System.Globalization.CultureInfo.InvariantCulture, 
                            out result))
                        {
                            idealShiftLength = result;
                        }
                        else
                        {
                            idealShiftLength = null;
                        }
                    }
                    else
                    {
                        idealShiftLength = null;
                    }
                    break;
                // Strict Boolean.Parse, replacing the constructor's true.
                case PASSWORD_CAN_CONTAIN_USERNAME:
                    passwordCanContainUserName = Boolean.Parse(value);
                    break;
                // Null or "" stores -1; other text goes through Int32.Parse and throws if it is
                // not an integer. Without this key the field keeps its implicit 0.
                case MANAGERSALESACTIVITYID_CODE:
                    managerSalesActivityID = string.IsNullOrEmpty(value) ? -1 : Int32.Parse(value);
                    break;
                // Same list parsing as EmployeeFieldsToShowInMain: comma-separated, trimmed, every
                // token an integer; "" or null throw.
                case ACTIVITIESIDSFORCONVERSIONTOMANAGERSALES_CODE:
                    String[] splitActivitiesIDsSalesResult = value.Split(',');
                    int[] actIDsSalesValues = new int[splitActivitiesIDsSalesResult.Length];
                    for(int i = 0 ; i < splitActivitiesIDsSalesResult.Length ; i++)
                    {
                        actIDsSalesValues[i] = Convert.ToInt32(splitActivitiesIDsSalesResult[i].Trim());
                    }
                    this.activitiesIDsForConversionToManagerSales = actIDsSalesValues;
                    break;
                // Byte.Parse replacing the constructor's 1.
                case DASHBOARD_DEFAULT_VIEW_CODE:
                    dashboardDefaultView = Byte.Parse(value);
                    break;
                // Int32.Parse replacing the constructor's 60.
                case AUTO_SCHEDULE_BREAKS_THRESHOLD_CODE:
                    autoScheduleBreaksThreshold = Int32.Parse(value);
                    break;
                // Kept as text without date parsing, so whatever format is stored reaches callers
                // unchanged.
                case BUSINESS_START_DATE_CODE:
                    calendarBusinessStartDate = String.IsNullOrEmpty(value) ? null : value;
                    break;
                // The field is int but the text is parsed as Int16, so only -32768..32767 are
                // accepted: "8" gives 8, while "40000", "abc", null or "" fall back to -1, the
                // constructor's value.
                case MAXACTIVITIESPERSHIFT_CODE:
                    if (!String.IsNullOrEmpty(value))
                    {
                        short result;
                        if (Int16.TryParse(value, out result))
                        {
                            maxActivitiesPerShift = result;
                        }
                        else
                        {
                            maxActivitiesPerShift = -1;
                        }
                    }
                    else{
                        maxActivitiesPerShift = -1;
                    }
                    break;
                // Strict Boolean.Parse.
                case UNCHECK_GENERATE_NS_CODE:
                    uncheckGenerateNS = Boolean.Parse(value);
                    break;
                // Convert.ToByte then an enum cast: "1" selects the member numbered 1 and null
                // gives 0; text outside 0-255 throws OverflowException, and an undefined number
                // within range is stored without complaint.
                case HASH_VERSION_CODE:
                    hashVersion = (HashVersion)Convert.ToByte(value);
                    break;
                // These three task and break flags use the lenient "TRUE" comparison, so any other
                // text gives false without throwing.
                case ALLOW_EDIT_STARTED_TASKS_CODE:
                    allowEditStartedTasks = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case FULL_DAY_TARGETS_CODE:
                    fullDayTargets = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                case ALLOW_INSERT_UNPAID_BREAK_WHEN_NO_OTHER_KEY_HOLDERS_CODE:
                    AllowInsertUnpaidBreakWhenNoOtherKeyHolders = (value.ToUpper() == "TRUE") ? true : false;
                    break;
                // Strict Boolean.Parse into the field behind AAGWTDCompare.
                case AAG_WTD_COMPARE_CODE:
                    AAGWTDCompareToLY = Boolean.Parse(value);
                    break;
                // Int32.Parse replacing the constructor's 10.
                case STORE_AUDIT_SCORE_MAX_CODE:
                    StoreAuditScoreMax = Int32.Parse(value);
                    break;
                // Comma list into a new byte array: "1, 2,3" gives {1, 2, 3}. Each trimmed token
                // must be a whole number 0-255; "", null, "1,,2" or "256" throw and the previous
                // array stays. Duplicates and any order are kept as given.
                case WEEKDAYS:
                    String[] splitWeekdaysResult = value.Split(',');
                    byte[] days = new byte[splitWeekdaysResult.Length];
                    for(int i = 0 ; i < splitWeekdaysResult.Length ; i++)
                    {
                        days[i] = Convert.ToByte(splitWeekdaysResult[i].Trim());
                    }
                    this.WeekDays = days;
                    break;
                // Int32.Parse replacing the constructor's 60.
                case CONTRACTMANAGEMENTTIEREDOVERHOURSMAXVALUE:
                    ContractManagementTieredOverHoursMaxValue = Int32.Parse(value);
                    break;
                // Both eligibility keys go through Convert.ToByte and an unchecked enum cast; a
                // null value gives member 0 and text above 255 throws OverflowException.
                case PREMIUMS_ELIGIBILITY:
                    PremiumEligibility = (PremiumEligibility)Convert.ToByte(value);
                    break;
                case STAT_ELIGIBILITY:
                    StatEligibility = (StatEligibility)Convert.ToByte(value);
                    break;
                // Strict Boolean.Parse for both flags.
                case ENABLEAUTOSCHEDULECENTRAL_CODE:
                    this.enableAutoScheduleCentral = Boolean.Parse(value);
                    break;
                case USE_DEFAULT_VACATIONS_REPORT_CODE:
                    this.useDefaultVacationsReport = Boolean.Parse(value);
                    break;
                // A null value is turned into false explicitly, since Boolean.Parse would throw on
                // null; "" still reaches Boolean.Parse and throws FormatException.
                case ECOM:
                    if (value == null)
                    {
                        ECom = false;
                    }
                    else
                    {
                        ECom = Boolean.Parse(value);
                    }                    
                    break;
                // Null restores the constructor's -1; other text is parsed with the invariant
                // culture, so "12.5" gives 12.5 and "" throws FormatException.
                case MAX_DISTANCE:
                    if (value == null)
                    {
                        MaxDistance = -1;
                    }
                    else
                    {
                        MaxDistance = Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    break;
                // Strict Boolean.Parse.
                case PASSWORD_RESET_ENABLED_CODE:
                    PasswordResetEnabled = Boolean.Parse(value);
                    break;
                // Stored as received; a null value replaces the constructor's "" with null.
                case ESS_VISIBLE_TABS_CODE:
                    ESSVisibleTabs = value;
                    break;
                // Parsed as Int16 and then clamped at zero: "-3" becomes 0 and "14" stays 14. Text
                // outside the Int16 range throws OverflowException before the clamp runs.
                case TIME_OFF_REQUEST_LOCK_DAYS_CODE:
                    TimeOffRequestLockDays = Int16.Parse(value);
                    if (TimeOffRequestLockDays < 0)
                    {
                        TimeOffRequestLockDays = 0;
                    }
                    break;
                // Stored as received, null included.
                case HELP_ARTICLE_SERVER_CODE:
                    HelpArticleServer = value;
                    break;
                // Convert.ToByte gives 0 for null and throws for text that is not a whole number
                // from 0 to 255.
                case MAX_SHIFTEXCHANGE_PER_WEEK_PER_STORE_CODE:
                    MaxShiftExchangesPerWeekPerStore = Convert.ToByte(value);
                    break;
                // Same conversion, replacing the constructor's 60.
                case AUTO_SCH_MIN_DIST_BW_PB_UB_CODE:
                    AutoScheduleMinDistanceBetweenPBandUB = Convert.ToByte(value);
                    break;
                case SHOW_PAY_RATE_IN_EMPLOYEE_REPORTS_CODE:
                    showPayRateInEmployeeReports = Boolean.Parse(value);
                    break;
                // Null gives false through the property; other text goes through strict
                // Boolean.Parse into the field. Both reach the same storage, since the property
                // only wraps the field.
                case IGNORE_BALANCES_FOR_PTO_CODE:
                    if (value == null)
                    {
                        IgnoreBalancesForPTO = false;
                    }
                    else
                    {
                        ignoreBalancesForPTO = Boolean.Parse(value);
                    }
                    break;
                // Byte conversion and an unchecked enum cast, as for the other eligibility keys.
                case TOIL_ELIGIBILITY_CODE:
                    TOILEligibility = (TOILEligibility)Convert.ToByte(value);
                    break;
                // These endpoints and the subscription key are stored exactly as received: no
                // trimming, URL check or empty-to-null step, so null replaces the constructor's
                // "".
                case PLANNING_API_URL_CODE:
                    PlanningAPIURL = value;
                    break;
                case PLANNING_API_CALLBACK_URL_CODE:
                    PlanningAPICallbackURL = value;
                    break;
                case MEDIA_SERVICES_UPLOAD_URL_CODE:
                    MediaServicesUploadURL = value;
                    break;
                case MEDIA_SERVICES_STS_URL_CODE:
                    MediaServicesSTSURL = value;
                    break;
                case MEDIA_SERVICES_SUBSRIPTION_KEY:
                    MediaServicesSubscriptionKey = value;
                    break;
                // Convert.ToBoolean(string) returns false for null and otherwise behaves like
                // Boolean.Parse, so "True" gives true and "1" or "" throw FormatException. Several
                // keys below use this form.
                case TIME_OFF_REQUEST_IN_UNITS_CODE:
                    TimeOffRequestInUnits = Convert.ToBoolean(value);
                    break;
                // Null gives 0 explicitly; other text goes through Convert.ToInt16, so "-5" is
                // kept as -5 and "40000" throws OverflowException.
                case MAX_TOIL_CAP_CODE:
                    if (value == null)
                    {
                        MaxTOILCap = 0;
                    }
                    else
                    {
                        MaxTOILCap = Convert.ToInt16(value);
                    }
                    break;                                       
                // A null value leaves the current text, "" by default, in place instead of
                // clearing it; other text is trimmed, so "  abc " is stored as "abc".
                case TIME_OFF_REQUEST_FILTERING_CODE:
                    if (value == null)
                    {
                        break;
                    } 
                    TimeOffRequestFiltering = value.Trim();
                    break;
                // Same null-skip and trim rule as TimeOffRequestFiltering.
                case ATTACHMENT_PATH_DIRECTORY_CODE:
                    if (value == null)
                    {
                        break;
                    }
                    AttachmentPathDirectory = value.Trim();
                    break;
                // Convert.ToBoolean, so a null value turns the message off.
                case SHOW_TIME_OFF_REQUEST_MESSAGE_CODE:
                    ShowTimeOffRequestMessage = Convert.ToBoolean(value);
                    break;
                // Convert.ToBoolean; a null value switches off this default-true setting.
                case HELP_ARTICLES_ENABLED_CODE:
                    HelpArticlesEnabled = Convert.ToBoolean(value);
                    break;
                case APPLY_MULTIPLIER_TO_TOIL_CODE:
                    this.applyMultiplierToTOIL = Convert.ToBoolean(value);
                    break;
                case ALLOW_AUTO_GENERATE_NON_SELLING_ONLY_CODE:
                    AllowAutoGenerateNonSellingOnly = Convert.ToBoolean(value);
                    break;
                // Stored as received, null included.
                case MAIN_MOBILE_SERVICES_URL_CODE:
                    MainMobileServicesURL = value;
                    break;
                // Convert.ToBoolean; a null value turns off this default-true setting.
                case SHOW_CUSTOM_RECOMMENDED_COVERAGE_CODE:
                    ShowCustomRecommendedCoverage = Convert.ToBoolean(value);
                    break;
                // Convert.ToInt32 gives 0 for null, the constructor's value, and throws
                // FormatException for non-numeric text.
                case AUTH_TYPE_CODE:
                    AuthenticationType = Convert.ToInt32(value);
                    break;
                // The authentication strings are stored as received, so a null value replaces the
                // constructor's "".
                case AUTH_APP_ID_CODE:
                    AuthenticationApplicationID = value;
                    break;
                case AUTH_URL_CODE:
                    AuthenticationURL = value;
                    break;
                case AUTH_LANGUAGE_CODE:
                    AuthenticationLanguageString = value;
                    break;
                case AUTH_REDIR_CODE:
                    AuthenticationRedirectURL = value;
                    break;
                case AUTH_GRAPH_URL_CODE:
                    AuthenticationGraphURL = value;
                    break;
                case USE_INTERACTION_CODE:
                    UseInteractionCode = Convert.ToBoolean(value);
                    break;
                // Strict Boolean.Parse, unlike the Convert.ToBoolean keys around it.
                case EXCEL_TABS_CODE:
                    ExcelTabs = Boolean.Parse(value);
                    break;
                case AAG_MANUAL_SALES_LEADERSHIP_CODE:
                    AAGManualSalesLeadership = Convert.ToBoolean(value);
                    break;
                // Convert.ToInt32 maps null to 0, not to the constructor's -1.
                case DEFAULT_SALES_ACTIVITY_ID_CODE:
                    DefaultSalesActivityID = Convert.ToInt32(value);
                    break;
                // Both mobile-services strings are stored as received.
                case MOBILE_SERVICE_URL_CODE:
                    MobileServicesURL = value;
                    break;
                case MOBILE_SERVICE_NAME_CODE:
                    MobileServicesName = value;
                    break;
                case CLIENT_PREFIX:
                    ClientPrefix = value;
                    break;
                // Written straight to the backing fields; the properties only wrap them, so this
                // matches assigning AuthenticationResourceAppID and AuthenticationTenantID.
                case AUTH_RESOURCE_APP_ID:
                    authenticationResourceAppID = value;
                    break;
                case AUTH_TENANT_ID:
                    authenticationTenantID = value;
                    break;
                // The integer is cast to System.DayOfWeek without a range check: "1" gives Monday,
                // "0" or null give Sunday, and "7" is stored as a value outside the named days.
                case FIRST_DAY_OF_WEEK:
                    FirstDayOfWeek = (DayOfWeek)Convert.ToInt32(value);
                    break;
                case SHIFT_EXCHANGE_MANAGER_EXPIRATION_HOURS:
                    ShiftExchangeManagerExpirationHours = Convert.ToDouble(value);
                    break;
                // Strict Boolean.Parse.
                case ACKNOWLEDGE_SCHEDULE_BEFORE_POSTING:
                    AcknowledgeScheduleBeforePosting = Boolean.Parse(value);
                    break;
                // Byte conversion and an unchecked enum cast; null gives member 0.
                case LMEAL_ELIGIBILITY_CODE:
                    lmealEligibility = (LMEALEligibility)Convert.ToByte(value);
                    break;
                case APPLY_LMEAL_ELIGIBILITY_CODE:
                    applyLMEALEligibility = Convert.ToBoolean(value);
                    break;
                // Null or "" restores the comma, so the delimiter is never empty after this key;
                // other text is kept whole, so a multi-character value such as "||" stays two
                // characters.
                case PAYROLL_FILE_DELIMITER_CODE:
                    if (String.IsNullOrEmpty(value))
                    {
                        payrollFileDelimiter = ",";
                    }else{
                        payrollFileDelimiter = value;
                    }
                    break;
                // Convert.ToInt32: null gives 0, replacing the constructor's 30.
                case SCHEDULE_TIME_SLOT_CODE:
                    scheduleTimeSlot = Convert.ToInt32(value);
                    break;
                // Byte conversion and an unchecked enum cast, like the other eligibility keys.
                case OT_ELIGIBILITY_CODE:
                    this.otEligibility = (OTEligibility)Convert.ToByte(value);
                    break;
                case AUTO_APPROVE_SHIFT_EXCHANGES_CODE:
                    this.autoApproveShiftExchanges = Convert.ToBoolean(value);
                    break;
                // A non-empty value must be a time-zone ID known to the operating system, or
                // FindSystemTimeZoneById throws TimeZoneNotFoundException and the previous zone
                // stays. Null or "" falls back to the machine's local zone, the same as the
                // constructor.
                case DEFAULT_TIME_ZONE_CODE:
                    if (!String.IsNullOrEmpty(value))
                    {
                        this.defaultTimeZone = TimeZoneInfo.FindSystemTimeZoneById(value);
                    }
                    else
                    {
                        this.defaultTimeZone = TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfo.Local.Id);
                    }
                    break;
                case IGNORE_CLOSED_HOURS_FOR_APPORTIONING:
                    this.ignoreClosedHoursForApportioning = Convert.ToBoolean(value);
                    break;
                // Only the exact text "1" enables it; every other value, null included, gives
                // false.
                case USE_EMPLOYEE_SALES_IN_REPORTING:
                    if (value == "1")
                    {
                        useEmployeeSalesInReporting = true;
                    }
                    else
                    {
                        useEmployeeSalesInReporting = false;
                    }
                    break;
                // Convert.ToBoolean, so a null value turns off this default-true setting.
                case ENABLE_DROP_TO_UNASSIGNED_CODE:
                    this.enableDropToUnassigned = Convert.ToBoolean(value);
                    break;
                // Convert.ToByte and an unchecked cast; null gives member 0, which may differ from
                // the constructor's VacationTypes.Hours.
                case VACATION_TYPE_CODE:
                    this.vacationType = (VacationTypes)Convert.ToByte(value);
                    break;
                // Uses IsNullOrWhiteSpace, so unlike the IsNullOrEmpty keys above, text made only
                // of spaces also becomes null; other text is stored unchanged.
                case AZURE_BLOB_CONNECTION_CODE:
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        this.azureBlobConnection = null;
                    } else
                    {
                        this.azureBlobConnection = value;
                    }
                    break;
                // Same blank-to-null rule as the blob connection.
                case AZURE_QUEUE_CONNECTION_CODE:
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        this.azureQueueConnection = null;
                    }
                    else
                    {
                        this.azureQueueConnection = value;
                    }
                    break;
                // Convert.ToBoolean, so a null value leaves blob storage off.
                case USE_BLOB_STORAGE_CODE:
                    this.useBlobStorage = Convert.ToBoolean(value);
                    break;
                // Same blank-to-null rule as the connection strings.
                case BLOB_CONTAINER_CODE:
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        this.blobContainer = null;
                    }
                    else
                    {
                        this.blobContainer = value;
                    }
                    break;
                // Convert.ToBoolean; null gives false.
                case GENERATE_NON_SELLING_HOURS_USING_HISTORY_CODE:
                    GenerateNonSellingHoursUsingHistory = Convert.ToBoolean(value);
                    break;
                // Convert.ToBoolean, so a null value switches off this default-true setting.
                case SHOW_SALES_LEADERSHIP_CODE:
                    ShowSalesLeadership = Convert.ToBoolean(value);
                    break;
                // Convert.ToInt32: null gives 0 and non-numeric text throws.
                case VIDEO_UPLOAD_MAX_SIZE_MB_CODE:
                    VideoUploadMaxSizeMB = Convert.ToInt32(value);
                    break;
                // The TryParse result is not checked: a failed parse leaves lockTimeSeconds at 0,
                // and 0 is then replaced by 180. So "abc", "", null and "0" all give 180, "60"
                // gives 60, and a negative number such as "-5" is kept.
                case SCHEDULE_LOCK_TIME_OUT:
                    int lockTimeSeconds;
                    Int32.TryParse(value, out lockTimeSeconds);
                    ScheduleLockTimeOutSeconds = lockTimeSeconds == 0 ? 180 : lockTimeSeconds;
                    break;
                // Stored as received, null included.
                case OKTA_ESS_MOBILE_APPLICATION_ID_CODE:
                    OktaESSMobileApplicationID = value;
                    break;
            }
        }
    }
}
