/*
 * Holds a few shared numeric constants and the enums that service code uses to pass statuses,
 * result codes and option choices as numbers; most enums carry T4TS's TypeScriptEnum attribute,
 * which marks them for TypeScript generation. Members without an explicit value count up by one
 * from the member before, so inserting a member mid-list renumbers everything after it. Several
 * enums give one value more than one name, and .NET may return any of those names when such a
 * value is formatted. Enums based on byte or short only accept values within that type's range.
 */
using System;
using System.Linq;
using T4TS;

namespace DORLALIA.Services.Foundation.Common
{
    /// <summary>
    /// These are const fields, so their values are compiled into every calling assembly, and
    /// changing one means rebuilding the code that reads it.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Both thresholds are doubles; the weekly 168 on the next line is seven times this daily
        /// 24.
        /// </summary>
        public const double NullOvertimeThresholdByDay = 24; 
        public const double NullOvertimeThresholdByWeek = 168;
        /// <summary>
        /// 1440 equals 24 × 60, so if a day is split evenly into this many slots, each slot spans
        /// one minute.
        /// </summary>
        public const int SlotsPerDay = 1440;
    }

    /// <summary>
    /// Describes an API call type.
    /// </summary>
    [TypeScriptEnum]
    public enum APICallType
    {
        /// <summary>
        /// Numbering starts at 1, so default(APICallType) is 0, which has no name, and an unset
        /// field matches none of these members.
        /// </summary>
        StoreDate = 1,
        StoreDateSlot = 2,
        Employee = 3,
        EmployeeTargets = 4,
        StoreDateTargets = 5,
    }

    /// <summary>
    /// This defines the result from the AcceptShiftExchange method
    /// </summary>
    [TypeScriptEnum]
    public enum AcceptShiftExchangeResult
    {
        /// <summary>
        /// Values run 0 to 6 plus 255 for DoesNotExist; declaration order does not follow value
        /// order, since NoLongerAvailable (5) and Error (6) come after 255.
        /// </summary>
        Accepted = 0,
        AlreadyTakenBySomeoneElse = 1,
        Cancelled = 2,
        CannotAccept = 3,
        ScheduleLocked = 4,
        DoesNotExist = 255,
        NoLongerAvailable = 5,
        Error = 6,
        /// <summary>
        /// AlreadyTaken aliases AlreadyTakenBySomeoneElse, so both are 1 and formatting that value
        /// may yield either name.
        /// </summary>
        AlreadyTaken = AlreadyTakenBySomeoneElse,
    }

    public enum ActivityWorkTypes
    {
        /// <summary>
        /// Every member has an explicit value from 0 to 25, so reordering lines leaves the numbers
        /// unchanged; this enum carries no TypeScriptEnum attribute.
        /// </summary>
        None = 0,
        Regular = 1,
        Absent = 2,
        Vacation = 3,
        Sick = 4,
        SickUnpaid = 5,
        Holiday = 6,
        LeaveUnpaid = 7,
        ParentalLeaveUnpaid = 8,
        WorkProhibition = 9,
        KeyHolder = 10,
        JuryService = 11,
        AnnualLeave = 12,
        CompassionateLeave = 13,
        ParentalLeave = 14,
        LongServiceLeave = 15,
        OtherLeave = 16,
        LeaveWithoutPay = 17,
        TimeInLieuAccrued = 18,
        TimeInLieuTaken = 19,
        NonProductive = 20,
        HolidayNonProductive = 21,
        Meetings = 22,
        CompensationLeave = 23,
        LongTermSick = 24,
        MaternalLeave = 25,
    }

    [TypeScriptEnum]
    public enum AnalyzerTimePeriod
    {
        /// <summary>
        /// Implicit values are Slot 0, Segment 1 and Today 2.
        /// </summary>
        Slot,
        Segment,
        Today,
    }

    [TypeScriptEnum]
    public enum Animations
    {
        None,
        ThumbUp,
        SmileyFace,
        Exclamation,
    }

    public enum ApportioningTypes : byte
    {
        /// <summary>
        /// Byte-based with implicit values from Default 0 to NoApportioning 6; a value above 255
        /// would not compile.
        /// </summary>
        Default,
        PreviousYears,
        SpecificWeeks,
        Custom,
        DateBased,
        CustomSpecificWeeks,
        NoApportioning,
    }

    [TypeScriptEnum]
    public enum AtAGlanceContentTypes : byte
    {
        /// <summary>
        /// All is 0 and therefore also the default value; the list ends with Communication at 7.
        /// </summary>
        All,
        Task,
        Event,
        Message,
        LocationMessage,
        ProjectTask,
        Survey,
        Communication,
    }
    

    [TypeScriptEnum]
    public enum AttributeCategories
    {
        /// <summary>
        /// StoreGroups is 0 and JobTitles is 1.
        /// </summary>
        StoreGroups,
        JobTitles
    }


    public enum AvailabilityTypes : byte
    {
        /// <summary>
        /// Default is 0, which is also what an unset field of this type holds.
        /// </summary>
        Default,
        Vacation,
        Specific,
    }

    [TypeScriptEnum]
    public enum BorrowedEmployeesFilter : byte
    {
        /// <summary>
        /// HomeStoreOnly is 0 and so the default; HomeStoreFirst is 1.
        /// </summary>
        HomeStoreOnly,
        HomeStoreFirst,
    }

    [TypeScriptEnum]
    public enum BoundaryType
    {
        /// <summary>
        /// Line is 0 and Arc is 1.
        /// </summary>
        Line,
        Arc,
    }


    /// <summary>
    /// This defines the result from the CancelShiftExchange method
    /// </summary>
    [TypeScriptEnum]
    public enum CancelShiftExchangeResult
    {
        /// <summary>
        /// The four names at the end reuse values 0 to 3, so Success equals Cancelled and each
        /// Already… name equals its base member; DoesNotExist is 255.
        /// </summary>
        Cancelled = 0,
        RejectedByManager = 1,
        ApprovedByManager = 2,
        AlreadyCancelled = 3, // if multiple people cancel, continue showing error
        RejectedByRecipient = 4,
        DoesNotExist = 255,
        /// <summary>
        /// Because aliases share a number, Enum.Parse turns either spelling into the same value,
        /// and a switch cannot list two names of one value as separate cases.
        /// </summary>
        Success = Cancelled,
        AlreadyRejectedByManager = RejectedByManager,
        AlreadyApprovedByManager = ApprovedByManager,
        AlreadyRejectedByRecipient = RejectedByRecipient,
    }

    [TypeScriptEnum]
    public enum ComparativeLocationTypes
    {
        /// <summary>
        /// Values are Company 0, Location 1 and Store 2.
        /// </summary>
        Company, // Chain
        Location, // Peer Group
        Store,
    }

    [TypeScriptEnum]
    public enum ComparativeTypes
    {
        /// <summary>
        /// Values run from Target 0 to Value 4, with LY as 1.
        /// </summary>
        Target,
        LY,
        Trend,
        Quartile,
        Value
    }

    [TypeScriptEnum]
    public enum DashboardResultTypes : byte
    {
        /// <summary>
        /// Starts at 1, so Data is 2 and a zero value has no name.
        /// </summary>
        Total = 1,
        Data,
    }

    /// <summary>
    /// Defines a time period used when getting target data in a dashboard.
    /// </summary>
    /// <remarks>
    /// This value will be passed to a KPI when an Operational Dashboard is 
    /// performed in orde to get the correct target values
    /// </remarks>
    [TypeScriptEnum]
    public enum DashboardTargetTimePeriods : byte
    {
        /// <summary>
        /// Day 1 through Year 8 line up member for member with DashboardTimePeriods, which adds
        /// Custom as 9.
        /// </summary>
        Day = 1,
        Today,
        LastUpdate,
        Week,
        Month,
        Quarter,
        Season,
        Year,
    }

    /// <summary>
    /// Defines a time period used when performing an Operational Dashboard.
    /// </summary>
    /// <remarks>
    /// This value will be passed to a KPI when an Operational Dashboard is 
    /// performed in orde to get the correct value for Current date 
    /// </remarks>
    [TypeScriptEnum]
    public enum DashboardTimePeriods : byte
    {
        /// <summary>
        /// A zero value names no member here; Custom, 9, is the one member that
        /// DashboardTargetTimePeriods lacks.
        /// </summary>
        Day = 1,
        Today,
        LastUpdate,
        Week,
        Month,
        Quarter,
        Season,
        Year,
        Custom,
    }

    [TypeScriptEnum]
    public enum DataComparisons : byte
    {
        /// <summary>
        /// Values run None 0, LastWeek 1, LastYear 2, TargetWithLY 3.
        /// </summary>
        None,
        LastWeek,
        LastYear,
        TargetWithLY,
    }

    public enum DayParts : byte
    {
        /// <summary>
        /// Values run None 0 to Evening 4; this enum carries no TypeScriptEnum attribute.
        /// </summary>
        None,
        Overnight,
        Morning,
        Afternoon,
        Evening,
    }

    [TypeScriptEnum]
    public enum DocumentStatus
    {
        /// <summary>
        /// Each status is numbered explicitly, from Draft 0 to Reject 3.
        /// </summary>
        Draft = 0,
        Submit = 1,
        Approve = 2,
        Reject = 3,
    }

    [TypeScriptEnum]
    public enum ESSPasswordChangeResponse
    {
        /// <summary>
        /// Valid is 1 and the failure reasons follow as 2 to 6, ending with LengthTooShort; 0 has
        /// no name.
        /// </summary>
        Valid = 1,
        DoesntMeetHistory,
        DoesntContainSymbols,
        DoesntContainDigits,
        ContainsEmployeeNumber, 
        LengthTooShort,
    }

    [TypeScriptEnum]
    public enum ExceptionsTypes
    {
        /// <summary>
        /// Day is 0, Week 1 and All 2.
        /// </summary>
        Day,
        Week,
        All
    }

    /// <summary>
    /// This defines the result from the ExchangeShiftRequest method
    /// </summary>
    [TypeScriptEnum]
    public enum ExchangeShiftRequestResult
    {
        /// <summary>
        /// Values 1 and 6 are unused; the codes 2, 4, 5, 7, 8 and 255 go with the same condition
        /// names as in ExchangeShiftResult and PostShiftResult.
        /// </summary>
        CanBeExchanged = 0,
        ShiftChanged = 2,
        NobodyCanAccept = 3,
        AlreadyPosted = 4,
        TooLate = 5,
        AlreadyExchanged = 7,
        TooManyExchanges = 8,
        DoesNotExist = 255,
        /// <summary>
        /// OK and Success both alias CanBeExchanged (0); the longer names after them alias 2, 5 and
        /// 8.
        /// </summary>
        OK = CanBeExchanged,
        Success = CanBeExchanged,
        ShiftHasBeenChanged = ShiftChanged,
        TooCloseToShiftStart = TooLate,
        MaxExchangesPerWeekPerStoreReached = TooManyExchanges,
    }

    /// <summary>
    /// This defines the result from the ExchangeShift method
    /// </summary>
    [TypeScriptEnum]
    public enum ExchangeShiftResult
    {
        /// <summary>
        /// Uses 0, 1, 2, 4, 5, 7, 8 and 255; 3, which is NobodyCanAccept in the request enum, and 6
        /// are absent.
        /// </summary>
        Exchanged = 0,
        ExchangingDisabled = 1,
        ShiftChanged = 2,
        AlreadyPosted = 4,
        TooLate = 5,
        AlreadyExchanged = 7,
        TooManyExchanges = 8,
        DoesNotExist = 255,
        /// <summary>
        /// OK and Requested both alias Exchanged, so all three names read as 0.
        /// </summary>
        OK = Exchanged,
        Requested = Exchanged,
        ShiftHasBeenChanged = ShiftChanged,
        TooCloseToShiftStart = TooLate,
        MaxExchangesPerWeekPerStoreReached = TooManyExchanges,
    }

    public enum ExecutiveVisualizationTypes : byte
    {
        /// <summary>
        /// Byte values run from ValueBox 0 to Gauge 5.
        /// </summary>
        ValueBox,
        BarChart,
        ProgressChart,
        Table,
        PieChart,
        Gauge
    }

    public enum FaultTypes
    {
        /// <summary>
        /// None is 0 and the default; the list ends with Database at 6.
        /// </summary>
        None,
        Operation,
        Communication,
        ServerTooBusy,
        ServiceActivation,
        Timeout,
        Database,
    }

    public enum HashVersion
    {
        /// <summary>
        /// SHA1orSHA256 is 0 and so the default; SHA256 is 1. The semicolon after the enum body is
        /// allowed and has no effect.
        /// </summary>
        SHA1orSHA256,
        SHA256,
    };

    [TypeScriptEnum]
    public enum HoursAllocationTypes
    {
        /// <summary>
        /// Values run from SellingHoursAbsolute 0 to SellingAndNonSellingAbsolute 4.
        /// </summary>
        SellingHoursAbsolute,
        SellingHoursPercent,
        NonSellingHoursAbsolute,
        NonSellingHoursPercent,
        SellingAndNonSellingAbsolute
    }


    [TypeScriptEnum]
    public enum HoursBankTypes : byte
    {
        /// <summary>
        /// UnpaidTime is pinned to 0 and the rest follow implicitly, so Vacation is 1 and
        /// ExtraBank10 is 14.
        /// </summary>
        UnpaidTime=0,
        Vacation,
        Sick,
        Floater,
        TimeOffInLieu,
        ExtraBank1,
        ExtraBank2,
        ExtraBank3,
        ExtraBank4,
        ExtraBank5,
        ExtraBank6,
        ExtraBank7,
        ExtraBank8,
        ExtraBank9,
        ExtraBank10,
    }

    public enum Interval
    { 
       /// <summary>
       /// Values run from Slot 0 to Season 14; StoreID (11) is a separate value from Store (8).
       /// </summary>
       Slot, 
       Time, 
       Date, 
       Week, 
       Period, 
       Quarter, 
       WeekDay, 
       Year,
       Store,
       Location,
       DateWithFiscalPeriod,
       StoreID,
       Employees,
       YearWeek,
       Season,
    };

    [TypeScriptEnum]
    public enum LMEALEligibility : byte
    {
        /// <summary>
        /// Uses the same three values, 0, 1 and 2, as OTEligibility, PremiumEligibility,
        /// StatEligibility and TOILEligibility.
        /// </summary>
        Individually = 0,
        ByPayType = 1,
        ByEmployeeStatus = 2,
    }

    [TypeScriptEnum]
    public enum LeaderboardType
    {
        /// <summary>
        /// Location is 0 and Employee is 1.
        /// </summary>
        Location,
        Employee,
    }

    /// <summary>
    /// Defines a time period used when getting target data on a Location dashboard.
    /// See <see cref="Interval"/> for info on parsing this value.
    /// </summary>
    [TypeScriptEnum]
    public enum LocationTargetTimePeriods : byte
    {
        /// <summary>
        /// Lacks LastUpdate, so from Week onward each number is one lower than in
        /// DashboardTargetTimePeriods: Week is 3 here and 4 there.
        /// </summary>
        Day = 1,
        Today,
        Week,
        Month,
        Quarter,
        Season,
        Year,
    }

    /// <summary>
    /// The result of a <see cref="Core.Common.UserManagement.LoginHandler.Login(string, string)"/> call.
    /// </summary>
    [TypeScriptEnum]
    public enum LoginResults
    {
        /// <summary>
        /// All seven values are explicit; Valid is 0, which is also default(LoginResults).
        /// </summary>
        Valid = 0,
        BadUsername = 1,
        BadPassword = 2,
        LockedOut = 3,
        SSO = 4,
        Unauthorized = 5,
        NotMobile = 6,
    }

    /// <summary>
    /// Defines a type of Meal Penalty.
    /// </summary>
    /// <remarks>This is an exclusive flag (not a multivalue flag)</remarks>
    [TypeScriptEnum]
    public enum MealPenaltyTypes : byte
    {
        /// <summary>
        /// Byte values are None 0, CA 1, PR 2, OR 3 and CAB 4.
        /// </summary>
        None,
        CA,
        PR,
        OR,
        CAB,
    }

    [TypeScriptEnum]
    public enum NodeTypes
    {
        /// <summary>
        /// Values run KPI 0, Survey 1, Attribute 2, Result 3, Link 4.
        /// </summary>
        KPI,
        Survey,
        Attribute,
        Result,
        Link
    }

    [TypeScriptEnum]
    public enum NotificationTypes
    {
        /// <summary>
        /// Values 0 to 24 are set explicitly; the alias block further down gives extra names to
        /// these numbers, and 25 to 34 are new distinct values.
        /// </summary>
        PostedSchedule = 0,
        ShiftAvailable = 1,
        TimeCard = 2,
        PTORequest = 3,
        TimeoffRequest = 4,
        ShiftExchangeAvailable = 5,

        Message = 6,

        PostedShiftApproved = 7,
        PostedShiftDenied = 8,
        ShiftExchangeApproved = 9,
        ShiftExchangeDenied = 10,
        ShiftExchangeRejected = 11,
        ShiftExchangeCanceled = 12,


        PostedShiftApprovedForAcceptor = 13,
        PostedShiftDeniedForAcceptor = 14,

        TargetCreationCompleted = 15,

        ShiftChange = 16,

        NewMessage = 17,

        AvailableShiftsForDay = 18,
        AvailableShiftForWeek=19,

        NewSurvey = 20,

        ShiftNotPickedUp = 21,

        DefaultAvailablilityApproved = 22,
        DefaultAvailabilityDenied = 23,

        NewForm=24,

        // Names the app uses for the types above.
        Schedule = PostedSchedule,
        /// <summary>
        /// NewSchedule, like Schedule before it, is 0; every alias shares its target's number, so a
        /// switch over this enum cannot list two aliases of one value as separate cases.
        /// </summary>
        NewSchedule = PostedSchedule,
        AvailableShift = ShiftAvailable,
        TAReconciliation = TimeCard,
        TimeReconciliationNew = TimeCard,
        TimeOffRequestETO = PTORequest,
        TimeOffRequest = TimeoffRequest,
        TimeOffRequestReceived = TimeoffRequest,
        ShiftExchangeRequest = ShiftExchangeAvailable,
        ShiftSwapRequestReceived = ShiftExchangeAvailable,
        AutomatedMessage = Message,
        AvailableShiftReply = PostedShiftApproved,
        AvailableShiftRejection = PostedShiftDenied,
        ShiftExchangeReply = ShiftExchangeApproved,
        ShiftSwapRequestAccepted = ShiftExchangeApproved,
        ShiftExchangeRejection = ShiftExchangeDenied,
        ShiftExchangeSuggestion = ShiftExchangeRejected,
        AvailableShiftReplyAccepted = PostedShiftApprovedForAcceptor,
        AvailableShiftReplyRejected = PostedShiftDeniedForAcceptor,
        ShiftDateChangeRequestNew = ShiftChange,
        /// <summary>
        /// Schedules takes NewMessage's value, 17.
        /// </summary>
        Schedules = NewMessage,
        AvailableShiftMultiple = AvailableShiftsForDay,

        /// <summary>
        /// Numbering resumes at 25 after NewForm (24), so these ten names each have their own
        /// value, up to 34.
        /// </summary>
        SchedulePublished = 25,
        ShiftDateChangeRequestReceived = 26,
        ShiftDateChangeRequestAccepted = 27,
        ShiftDateChangeRequestDeclined = 28,
        ShiftTradeRequestReceived = 29,
        ShiftTradeRequestAccepted = 30,
        ShiftTradeRequestDeclined = 31,
        ShiftTradeRequestNew = 32,
        TimeOffRequestDeclined = 33,
        EmployeeTimeOffInformation = 34,
    }

    /// <summary>
    /// Formats for displaying data as strings.
    /// Used for dynamic formatting of arbitrary tabular data, such as <see cref="ResultKPIData"/>
    /// </summary>
    [TypeScriptEnum]
    public enum NumberFormats : byte
    {
        /// <summary>
        /// Byte values run from None 0 to NumberWithStar 17.
        /// </summary>
        None = 0,
        Number,
        Currency,
        Percent,
        Time,
        Date,
        Weekday,
        Week,
        Period,
        Quarter,
        Season,
        Year,
        Name,
        DateWithFiscalPeriod,
        Image,
        Weather,
        Precipitation,
        NumberWithStar,

    }

    [TypeScriptEnum]
    public enum OTEligibility : byte
    {
        /// <summary>
        /// Same values as the other eligibility enums: Individually 0, ByPayType 1,
        /// ByEmployeeStatus 2.
        /// </summary>
        Individually = 0,
        ByPayType = 1,
        ByEmployeeStatus = 2,
    }
    
    [TypeScriptEnum]
    public enum OpportunityCalculationComparativeTypes
    {
        /// <summary>
        /// Actual is 0, VarianceToTarget 1, IncrementalToActual 2.
        /// </summary>
        Actual,
        VarianceToTarget,
        IncrementalToActual,
    }

    /// <summary>
    /// Defines whether a exporting a payroll was successful or not
    /// </summary>
    [TypeScriptEnum]
    public enum PayrollExportResults
    {
        /// <summary>
        /// Failed is 0 and therefore the default even though Successful (1) is declared first;
        /// MoveToPayrollInProcess is 2.
        /// </summary>
        Successful = 1,
        Failed = 0,
        MoveToPayrollInProcess = 2,
    }

    [TypeScriptEnum]
    public enum PayrollTypes : byte
    {
        /// <summary>
        /// Each of the 30 members, 0 to 29, is set explicitly; TieredDailyOT is 26 here but 24 in
        /// TAHoursColumnTypes, so the two enums do not convert by number.
        /// </summary>
        None = 0,
        Regular = 1,
        ZoneRuleID = 2,
        Activity = 3,
        OverTime = 4,
        StatHolidayWorked = 5,
        StatEntitlement = 6,
        OverContractValue = 7,
        DoubleOvertime = 8,
        DailyOT = 9,
        WeeklyOT = 10,
        DailyOTDouble = 11,
        WeeklyOTDouble = 12,
        OTMultiplier = 13,
        StatMultiplier = 14,
        ContractBalance = 15,
        PremiumActivity = 16,
        HolidayActivity = 17,
        DailyOTActivity = 18,
        WeeklyOTActivity = 19,
        RestPeriodOT = 20,
        SplitShiftPremium = 21,
        SpreadOfHours = 22,
        SevenDayOT = 23,
        SevenDayOTDouble = 24,
        OTOutsideAvailability = 25,
        TieredDailyOT = 26,
        TieredWeeklyOT = 27,
        StatOT = 28,
        MealPenalty = 29,
    }

    public enum PeriodApportioningTypes : byte
    {
        /// <summary>
        /// SameLY is 0, SpecificPeriods 1 and Custom 2; this enum carries no TypeScriptEnum
        /// attribute.
        /// </summary>
        SameLY,
        SpecificPeriods,
        Custom,
    }

    /// <summary>
    /// This enum defines the result of a PostShift request
    /// </summary>
    [TypeScriptEnum]
    public enum PostShiftResult
    {
        /// <summary>
        /// Covers 0 to 7 and 255; WillBeLessThanMin (6) is the one code here that neither exchange
        /// result enum has.
        /// </summary>
        Posted = 0,
        ExchangesDisabled = 1,
        ShiftChanged = 2,
        NobodyCanAccept = 3,
        AlreadyPosted = 4,
        TooLate = 5,
        WillBeLessThanMin = 6,
        AlreadyExchanged = 7,
        DoesNotExist = 255,
        OK = Posted,
        ShiftHasBeenChanged = ShiftChanged,
        TooCloseToShiftStart = TooLate,
    }

    [TypeScriptEnum]
    public enum PredefinedReportTypes
    {
        /// <summary>
        /// Implicit values run from None 0 to PeakExceptions 13, and SegmentSuccess is pinned to
        /// 15, leaving 14 unnamed.
        /// </summary>
        None = 0,
        MissedOpportunities,
        ScheduleStatistics,
        PeakSegment,
        PeakSegmentTraffic,
        DailyStorePerformance,
        SegmentAccountability,
        ScheduleStatisticsWithCharts,
        Ranking,
        FlashSales,
        FlashSalesRegion,
        SegmentAccountabilitySummary,
        Activity,
        PeakExceptions,
        SegmentSuccess = 15,
        /// <summary>
        /// StoreProfile is pinned to 16 and the rest count on from it, ending with
        /// PredictiveScheduling at 60; adding a member anywhere but the end shifts every later
        /// number.
        /// </summary>
        StoreProfile = 16,
        KPIPerformanceByStore,
        CompanyTrendSummary,
        StorePerformance,
        ScheduleChanges,
        EmployeePerformanceStore,
        EmployeePerformanceCompany,
        FourWeeksRolling,
        Vacations,
        OutstandingExceptions,
        ActualHours,
        Commission,
        NonProductiveHoursTaken,
        PeakOpportunities,
        Top10,
        EmployeeMerchandiseSales,
        EmployeePerformanceTrend,
        EmployeePerformanceCustom, 
        Top,
        TotalOpportunity,
        Scorecard, 
        TotalOpportunityCustom,
        ScatterGraph,
        EmployeeScorecard,
        Trend,
        AverageWeeklyHours,
        RegionStoreDetails,
        RegionSummary,
        TopSegmentPerformance,
        CompanyTrendSummaryCAD,
        PerformanceScorecard,
        DailySalesAndGoalTracking,
        DayOfWeekPerformance,
        SchedulingStatistics,
        DailySalesReport,
        AttributeReport,
        PeriodByWeek,
        ScheduleRecapReport,
        SalesLeadership,
        ScheduleEditPredefined,
        LaborProjection,
        QuavoniaTrackerReport,
        ContractReport,
        Penetration,
        PredictiveScheduling,
    }


    /// <summary>
    /// Take management predefined reports
    /// </summary>
    [TypeScriptEnum]
    public enum PredefinedTAReportTypes
    {
        /// <summary>
        /// None is 0, then implicit values run up to ExpiringHoursReport at 26.
        /// </summary>
        None = 0,
        EmployeePayReport,
        DailySummaryReport,
        PayrollSummaryReport,
        StorePayrollReport,
        AverageWeeklyHoursReport,
        NonProductiveHoursReport,
        SalariedHoursReport,
        StatHolidayHoursReport,
        BonusCalculationReport,
        AvgDailyPaidHoursReport,
        ReconciliationReport,
        LeaveBalanceReport,
        SundayHolidayLeaveReport,
        PaidHoursReport,
        VerifyHoursReport,
        PunchDetailedReport,
        PunchExceptionReport,
        NonProdHoursTransactionReport,
        ContractBalanceReport,
        ContractAdjustmentsReport,
        VacationBalanceReport,
        VacationAdjustmentsReport,
        TOILBalanceReport,
        TOILAdjustmentsReport,
        SundayWorkingReport,
        ExpiringHoursReport,
    }

    [TypeScriptEnum]
    public enum PremiumEligibility : byte
    {
        /// <summary>
        /// Individually 0, ByPayType 1 and ByEmployeeStatus 2, as in the other eligibility enums.
        /// </summary>
        Individually = 0,
        ByPayType = 1,
        ByEmployeeStatus = 2,
    }

    [TypeScriptEnum]
    public enum PremiumReportTypes : byte
    {
        /// <summary>
        /// None is 1 rather than 0, so EU is 2, NA is 3, and default(PremiumReportTypes) has no
        /// name.
        /// </summary>
        None=1,
        EU,
        NA,
    }

    [TypeScriptEnum]
    public enum PunchTypes
    {
        /// <summary>
        /// None is 0, then In 1, BreakOut 2, BreakIn 3, Out 4.
        /// </summary>
        None=0,
        In,
        BreakOut, 
        BreakIn, 
        Out
    }

    [TypeScriptEnum]
    public enum RecurrenceRange : byte
    {
        /// <summary>
        /// NoEndDate is 0 and the default; EndAfter is 1 and EndBy 2.
        /// </summary>
        NoEndDate = 0,
        EndAfter,
        EndBy,
    }

    [TypeScriptEnum]
    public enum RecurrenceType : byte
    {
        /// <summary>
        /// Values run from None 0 to Year 5.
        /// </summary>
        None = 0,
        Weekly,
        Monthly,
        Quarter,
        Season,
        Year,
    }

    public enum ReportFileFormats : byte
    {
        /// <summary>
        /// PDF is 0 and the default; Excel is 1 and CSV 2.
        /// </summary>
        PDF=0,
        Excel,
        CSV,
    }
    
    /// <summary>
    /// Defines how the list of locations used by a report should be filtered.
    /// </summary>
    [TypeScriptEnum]
    public enum ReportLocationFilters : byte
    {
        /// <summary>
        /// None comes last as 2, so the default value 0 is ByLocationAccess rather than None.
        /// </summary>
        ByLocationAccess,
        ByPeerGroup,
        None,
    }

    /// <summary>
    /// Defines how reports are scheduled to run - either by email, publish to the system or a combination of both
    /// </summary>
    [TypeScriptEnum]
    public enum ReportScheduleTypes : byte
    {
        /// <summary>
        /// This is not a flags enum: Both is its own value, 2, not Email | Published, which would
        /// be 1.
        /// </summary>
        Email,
        Published,
        Both,
    }

    /// <summary>
    /// Defines where Rest Periods begin.
    /// This is an exclusive flag (not a multivalue flag)
    /// </summary>
    [TypeScriptEnum]
    public enum RestPeriodStarts : byte
    {
        /// <summary>
        /// None 0, StartOfShift 1, EndOfShift 2.
        /// </summary>
        None,
        StartOfShift,
        EndOfShift,
    }

    /// <summary>
    /// Defines the interval by which schedules are generated.
    /// </summary>
    [TypeScriptEnum]
    public enum ScheduleFrequencies : byte
    {
        /// <summary>
        /// Values run from Today 0 to Calendar 6.
        /// </summary>
        Today,
        Weekly,
        Monthly,
        Quarterly,
        Season,
        Year,
        Calendar,
    }
    
    [TypeScriptEnum]
    public enum ScheduleLockDay : short
    {
        /// <summary>
        /// Based on short so the negative values fit; None -1 and the ChangeOnly members -2 and -3
        /// sit below SameDay 0 and PreviousDay 1.
        /// </summary>
        SameDay = 0,
        PreviousDay = 1,
        None = -1,
        PreviousDayChangeOnly = -2,
        SameDayChangeOnly = -3,
    }

    [TypeScriptEnum]
    public enum ScoringTypes
    {
        /// <summary>
        /// Score aliases Mark (0) and Select aliases Grade (1); LikelyUnlikely is 6.
        /// </summary>
        Mark,
        Grade,
        TrueFalse,
        YesNo,
        AgreeDisagree, 
        Text,
        LikelyUnlikely,
        Score = Mark,
        Select = Grade,
    }

    /// <summary>
    /// Defines Optimizer behaviour when a second break is defined
    /// </summary>
    [TypeScriptEnum]
    public enum SecondBreakBehaviours : byte
    { 
        /// <summary>
        /// Add is 0 and the default; Replace is 1.
        /// </summary>
        Add, 
        Replace 
    }

    /// <summary>
    /// Defines 7th day overtime time types
    /// </summary>
    [TypeScriptEnum]
    public enum SevenDayOTTypes : byte
    {
        /// <summary>
        /// None 0, Default 1, CA 2.
        /// </summary>
        None = 0,
        Default,
        CA,
    }

    [TypeScriptEnum]
    public enum ShiftExchangeState
    {
        /// <summary>
        /// Opened and WaitingForConfirmation both alias Requested, 0; the other states are 1 to 4.
        /// </summary>
        Requested = 0,
        ApprovedByRecipientOrTaken = 1,
        RejectedByRecipient = 2,
        RejectedByManager = 3,
        ApprovedByManager = 4,
        Opened = Requested,
        WaitingForConfirmation = Requested,
    }

    /// <summary>
    /// This give the type of trade
    /// </summary>
    [TypeScriptEnum]
    public enum ShiftExchangeType
    {
        Given = 0,   // Given
        Exchange = 1 // Exchange
    }

    [TypeScriptEnum]
    public enum Side
    {
        Left, Right,
    };

    /// <summary>
    /// Defines the direction to sort data by
    /// </summary>
    [TypeScriptEnum]
    public enum SortDirections
    {
        /// <summary>
        /// None is 0 and so the default direction.
        /// </summary>
        None = 0,
        Ascending,
        Descending,
    }

    [TypeScriptEnum]
    public enum StatEligibility : byte
    {
        /// <summary>
        /// Only Individually is set explicitly to 0; the rest follow as 1 and 2, matching the other
        /// eligibility enums.
        /// </summary>
        Individually=0,
        ByPayType,
        ByEmployeeStatus,
    }

    /// <summary>
    /// Defines the time period to run Store Visit for.
    /// </summary>
    [TypeScriptEnum]
    public enum StoreVisitTimePeriod : byte
    {

        /// <summary>
        /// Values run from ThirteenWeekRolling 0 to LastQuarter 5.
        /// </summary>
        ThirteenWeekRolling,
        PTD,
        QTD,
        YTD,
        LastPeriod,
        LastQuarter
    }

    /// <summary>
    /// Defines the available types of columns for the Dashboard TA Clock Report
    /// </summary>
    [TypeScriptEnum]
    public enum TAClockColumnTypes
    {
        /// <summary>
        /// EarlyIn through MissingSchedule are 4 to 10 here but 0 to 6 in TAReasonTypes, so the
        /// same names differ by four between the two enums.
        /// </summary>
        None = 0,
        AutoReconciled,
        PaySchedule,
        PayClock,
        EarlyIn,
        LateIn,
        EarlyOut,
        LateOut,
        MissedPunch,
        BreakException,
        MissingSchedule,
        Adjusted,
    }

    /// <summary>
    /// Defines values that can be displayed using Clock columns on Dashboard report
    /// </summary>
    [TypeScriptEnum]
    public enum TAClockValueTypes
    {
        /// <summary>
        /// Count is 0 and Percentage is 1.
        /// </summary>
        Count,
        Percentage
    }
      
    [TypeScriptEnum]
    public enum TAContractColumnTypes : byte
    {
        /// <summary>
        /// Byte values run from None 0 to EmployeesUnderHoursPercentage 13.
        /// </summary>
        None = 0,
        JobTitle,
        EmployeeStatus,
        StartDate,
        Performance,
        ContractType,
        TotalHoursPlusKPI,
        ContractedHours,
        ContractUtilization,
        ContractBalance,
        EmployeesOverHoursCount,
        EmployeesOverHoursPercentage,
        EmployeesUnderHoursCount,
        EmployeesUnderHoursPercentage
    }

    /// <summary>
    /// Defines the available types of Dashboard TA Reports
    /// </summary>
    [TypeScriptEnum]
    public enum TADashboardReportTypes : byte
    {
        /// <summary>
        /// Each value is explicit, from None 0 to TimeStatistics 3.
        /// </summary>
        None = 0,
        Overtime = 1,
        ClockStatistics = 2,
        TimeStatistics = 3
    }

    /// <summary>
    /// Defines the available types of columns for the Dashboard TA Hours Report
    /// </summary>
    [TypeScriptEnum]
    public enum TAHoursColumnTypes
    {
        /// <summary>
        /// Values run from None 0 to StatOT 26.
        /// </summary>
        None = 0,
        Regular,
        Premium,
        OT,
        DoubleOT,
        NPPaid,
        Activity,
        StatHolidayWorked,
        StatEntitlement,
        OTDaily,
        DoubleOTDaily,
        OTWeekly,
        DoubleOTWeekly,
        OverHours,
        TotalPaid,
        MealPenalty,
        OTOutsideAvailability,
        AcceptedStart,
        AcceptedEnd,
        PayCode,
        LeaveType,
        TotalHours,
        TotalCost,
        ShiftDate,
        TieredDailyOT,
        TieredWeeklyOT,
        StatOT,
    }

    /// <summary>
    /// Defines the available types of columns for the Dashboard TA Info Report
    /// </summary>
    [TypeScriptEnum]
    public enum TAInfoColumnTypes
    {
        /// <summary>
        /// Values run from None 0 to PayCondition 15.
        /// </summary>
        None = 0,
        Performance,
        StartDate,
        EmployeeStatus,
        JobTitle,
        KeyStaff,
        DayOfWeek,
        ContractType,
        LeavingDate,
        PayType,
        AlternateEmployeeNumber,
        CompanyPayCode,
        ContractHours,
        RangeStart,
        RangeEnd,
        PayCondition,
    }

    [TypeScriptEnum]
    public enum TAReasonTypes
    {
        /// <summary>
        /// Starts at 0 with no None member, so the default value is EarlyIn.
        /// </summary>
        EarlyIn,
        LateIn,
        EarlyOut,
        LateOut,
        MissedPunch,
        BreakException,
        MissingSchedule,
    }

    /// <summary>
    /// This enum define the possible columns a TA predefined report may have. The Info Column can only have attribute data, the detail columns are different data
    /// </summary>
    [TypeScriptEnum]
    public enum TAReportColumnTypes
    {
        /// <summary>
        /// InfoColumn is 0 and DetailColumn is 1.
        /// </summary>
        InfoColumn,
        DetailColumn,
    }

    /// <summary>
    /// This enum defines the available types of TA reports.
    /// </summary>
    [TypeScriptEnum]
    public enum TAReportTypes
    {
        /// <summary>
        /// Values run None 0, Clock 1, Time 2, Contract 3, Leave 4.
        /// </summary>
        None = 0,
        Clock,
        Time,
        Contract,
        Leave,
    }

    /// <summary>
    /// This enum defines what type of Report Detail can be defined for a row.
    /// </summary>
    [TypeScriptEnum]
    public enum TARowDetailTypes
    {
        /// <summary>
        /// Values run from Employee 0 to StoreDate 3.
        /// </summary>
        Employee,
        EmployeeDate,
        Store,
        StoreDate,
    }

    /// <summary>
    /// This enum defines the type of overtime used to calculate TOIL
    /// </summary>
    [TypeScriptEnum]
    public enum TOILCalculationTypes : byte
    {
        /// <summary>
        /// Values are None 0, Daily 1, Weekly 2 and Both 3; with these numbers Both also equals
        /// Daily | Weekly, though the enum carries no Flags attribute.
        /// </summary>
        None = 0,
        Daily,
        Weekly,
        Both,
    }

    [TypeScriptEnum]
    public enum TOILEligibility : byte
    {
        /// <summary>
        /// Individually 0, ByPayType 1, ByEmployeeStatus 2, as in the other eligibility enums.
        /// </summary>
        Individually = 0,
        ByPayType = 1,
        ByEmployeeStatus = 2,
    }

    [TypeScriptEnum]
    public enum TargetImportTypes : byte
    {
        /// <summary>
        /// Values run Weekly 0, Daily 1, Period 2, Calendar 3.
        /// </summary>
        Weekly,
        Daily,
        Period,
        Calendar,
    }
    
    public enum TargetMaintenanceTypes
    {
        /// <summary>
        /// None 0, Slots 1, DaysAndSlots 2; this enum carries no TypeScriptEnum attribute.
        /// </summary>
        None = 0,
        Slots,
        DaysAndSlots,
    }

    [TypeScriptEnum]
    public enum TeamActivityTypes : byte
    {
        /// <summary>
        /// Starts at 1, so the values are 1 to 4 and zero has no name.
        /// </summary>
        TimeOffRequest = 1,
        PostMortemCompletion,

        Celebration,

        TaskCompletion
    }

    [TypeScriptEnum]
    public enum TimeCardStatus : byte
    {
        /// <summary>
        /// Only three values are stored, Unsure 0, Acknowledged 1 and Disputed 2; Accepted and
        /// Approved equal 1, Denied and Rejected equal 2.
        /// </summary>
        Unsure = 0,
        Acknowledged,
        Disputed,
        Accepted = Acknowledged,
        Approved = Acknowledged,
        Denied = Disputed,
        Rejected = Disputed,
    }

    [TypeScriptEnum]
    public enum TimeOffRequestStates
    {
        /// <summary>
        /// Requested 0, Approved 1, Modified 2, Denied 3; New, Modify and Declined alias 0, 2 and
        /// 3.
        /// </summary>
        Requested,
        Approved,
        Modified,
        Denied,
        New = Requested,
        Modify = Modified,
        Declined = Denied,
    };

    [TypeScriptEnum]
    public enum TimePeriod
    {
        /// <summary>
        /// Two explicit negatives come first, then counting restarts at 0, so Yesterday is 0, Today
        /// 1, Week 2 and Custom 7.
        /// </summary>
        CurrentSegment = -2,
        LastSlot = -1,
        Yesterday,
        Today,
        Week,
        Month,
        Quarter,
        Season,
        Year,
        Custom,
    }

    [TypeScriptEnum]
    public enum TodayTimePeriod
    {
        /// <summary>
        /// CurrentSegment is 3 here but -2 in TimePeriod, so values are not interchangeable between
        /// the two.
        /// </summary>
        None,
        Day,
        LastUpdate,
        CurrentSegment,
    }

    [TypeScriptEnum]
    public enum TotalHoursAllocationTypes
    {
        /// <summary>
        /// Absolute is 0 and the default; the list ends with SellingPlusNonSelling at 3.
        /// </summary>
        Absolute = 0,
        Percent,
        PPOH,
        SellingPlusNonSelling
    }

    [TypeScriptEnum]
    public enum VacationTypes : byte
    {
        /// <summary>
        /// Hours is 1, Days 2, and Daily aliases Days; zero has no name.
        /// </summary>
        Hours = 1,
        Days,
        Daily = Days,
    }

    [TypeScriptEnum]
    public enum WarningTypes : byte
    {
        /// <summary>
        /// Values run None 0, Watch 1, Warning 2, Advisory 3.
        /// </summary>
        None = 0,
        Watch,
        Warning,
        Advisory,
    }

    [TypeScriptEnum]
    public enum WeekSelectionTypes : byte
    {
        /// <summary>
        /// Values run from None 0 to Trend52 5.
        /// </summary>
        None,
        Week,
        Trend4,
        Trend13,
        Trend26,
        Trend52,
    }

    [TypeScriptEnum]
    public enum ZoneAuditSectionTypes : byte
    {
        /// <summary>
        /// Values run from None 0 to Eligibilities 9.
        /// </summary>
        None = 0,
        Overtime,
        Shifts,
        Holidays,
        Vacation,
        ContractManagement,
        Premiums,
        TA,
        ESS,
        Eligibilities,
    }
}
