/*
 * Holds a large set of named string values, one public string auto-property per name, and fills
 * them one at a time through AddString, which takes a key and a value and uses reflection to find
 * each public instance property whose name equals the key once both are uppercased. The property
 * names are therefore the keys. Renaming, adding or removing a property changes which incoming
 * keys are stored and which stay null, and a key that matches no property is dropped without
 * error. AddString calls need no particular order, and a later call with the same key replaces the
 * earlier value.
 */
namespace Fenbero.services.Classes
{
    /// <summary>
    /// Plain mutable holder with no constructor and no other state, so a new instance has every
    /// property null until AddString or a direct setter assigns it. No validation happens anywhere,
    /// so empty strings and nulls are stored exactly as given.
    /// </summary>
    public class LanguageStrings
    {
        /// <summary>
        /// Start of the All_ names. Like every property in the class, this one is a public instance
        /// string auto-property, which is the kind AddString's GetProperties filter selects. A key
        /// spelled All_Break in any letter case, such as ALL_BREAK or all_break, is assigned here;
        /// a static property would never be considered.
        /// </summary>
        public string All_Break { get; set; }

        public string All_Location { get; set; }

        public string All_CreatedBy { get; set; }

        public string All_LocationSelectionRequired { get; set; }

        public string All_TaskStoreGroups { get; set; }

        public string All_Tasks { get; set; }

        public string All_LY { get; set; }

        public string All_Actual { get; set; }

        public string All_Segment { get; set; }

        public string All_Slot { get; set; }

        public string All_Select { get; set; }

        public string All_Privacy_Policy { get; set; }

        public string All_WeekToDate { get; set; }

        public string All_Application { get; set; }

        public string All_Data { get; set; }

        public string All_LayoutSaved { get; set; }

        public string All_AreYouSureDelete { get; set; }

        public string All_Month { get; set; }

        public string All_UserGroups { get; set; }

        public string All_AnalyzePerformance { get; set; }

        public string All_Yesterday { get; set; }

        public string All_Today { get; set; }

        public string All_Default { get; set; }

        public string All_Add { get; set; }

        public string All_Minutes { get; set; }

        public string All_Hours { get; set; }

        public string All_Details { get; set; }

        public string All_State { get; set; }

        public string All_PasswordsDoNotMatch { get; set; }

        public string All_PasswordRequired { get; set; }

        public string All_ConfirmPassword { get; set; }

        public string All_NewPasswordColon { get; set; }

        public string All_NewPassword { get; set; }

        public string All_Enabled { get; set; }

        public string All_And { get; set; }

        public string All_Or { get; set; }

        public string All_Enter { get; set; }

        public string All_Print { get; set; }

        public string All_Totals { get; set; }

        public string All_Starting { get; set; }

        public string All_Ending { get; set; }

        public string All_Only { get; set; }

        /// <summary>
        /// All_All repeats its prefix, and the key must carry both parts: 'all_all' uppercases to
        /// ALL_ALL and matches, while a bare 'All' uppercases to ALL, equals no property name, and
        /// the call returns having changed nothing.
        /// </summary>
        public string All_All { get; set; }

        public string All_Year { get; set; }

        public string All_Season { get; set; }

        public string All_Quarter { get; set; }

        public string All_Period { get; set; }

        public string All_Excel { get; set; }

        public string All_PDF { get; set; }

        public string All_ChooseExportType { get; set; }

        public string All_Employees { get; set; }

        public string All_SalesLead { get; set; }

        public string All_AllUsers { get; set; }

        public string All_AvailableKPIs { get; set; }

        public string All_Load { get; set; }

        public string All_FavouriteCurrencySet { get; set; }

        public string All_SetAsFavorite { get; set; }

        public string All_Locations { get; set; }

        public string All_Delete { get; set; }

        public string All_Save { get; set; }

        public string All_Warning { get; set; }

        public string All_Info { get; set; }

        public string All_Success { get; set; }

        public string All_Error { get; set; }

        public string All_Average { get; set; }

        public string All_Total { get; set; }

        public string All_OK { get; set; }

        public string All_Cancel { get; set; }

        public string All_From { get; set; }

        public string All_To { get; set; }

        public string All_Days { get; set; }

        public string All_Weather { get; set; }

        public string All_Custom { get; set; }

        public string All_Slots { get; set; }

        public string All_Segments { get; set; }

        public string All_Weeks { get; set; }

        public string All_Stores { get; set; }

        public string All_Week { get; set; }

        public string All_PeriodToDate { get; set; }

        public string All_QuarterToDate { get; set; }

        public string All_SeasonToDate { get; set; }

        public string All_YearToDate { get; set; }

        public string All_KPI { get; set; }

        public string All_WeekEnding { get; set; }

        public string All_WeekStarting { get; set; }

        public string All_DayOfWeek { get; set; }

        public string All_Time { get; set; }

        public string All_Logout { get; set; }

        public string All_SaveConfirmation { get; set; }

        public string All_StoreGroups { get; set; }

        public string All_EstateHierarchy { get; set; }

        public string All_NoLocationFound { get; set; }

        public string All_Yes { get; set; }

        public string All_Close { get; set; }

        public string All_Date { get; set; }

        public string All_No { get; set; }

        public string All_Steps { get; set; }

        public string All_Previous { get; set; }

        public string All_Next { get; set; }

        public string All_Any { get; set; }

        public string All_PrintPreview { get; set; }

        public string All_Email { get; set; }

        public string All_Target { get; set; }

        public string All_Saved { get; set; }

        public string All_Weekly { get; set; }

        public string All_Daily { get; set; }

        public string All_SelectSourceFileToImport { get; set; }

        public string All_Browse { get; set; }

        public string All_NoSelection { get; set; }

        public string All_DoYouWantToContinue { get; set; }

        public string All_Edit { get; set; }

        public string All_NA { get; set; }

        public string All_View { get; set; }

        public string All_Rename { get; set; }

        public string All_Both { get; set; }

        public string All_Published { get; set; }

        public string All_Calendar { get; set; }

        public string All_Now { get; set; }

        public string All_CalendarDate { get; set; }

        public string All_Event { get; set; }

        public string All_Currency { get; set; }

        public string All_LocalCurrency { get; set; }

        /// <summary>
        /// A Scheduling_ name placed among the All_ names. Declaration order has no effect on
        /// AddString, which matches by name only, and GetProperties does not promise any order, so
        /// moving or regrouping properties inside the class changes nothing at run time.
        /// </summary>
        public string Scheduling_TARemainsLocked { get; set; }

        public string All_UnsavedChanges { get; set; }

        public string All_WeatherFeelsLike { get; set; }

        public string All_Status { get; set; }

        public string All_Monthly { get; set; }

        public string All_Remove { get; set; }

        public string All_Password { get; set; }

        public string All_Address { get; set; }

        public string All_City { get; set; }

        public string All_Province { get; set; }

        public string All_PostCode { get; set; }

        public string All_Language { get; set; }

        public string All_Copy { get; set; }

        public string All_Max { get; set; }

        public string All_Min { get; set; }

        public string All_Completed { get; set; }

        public string All_Refresh { get; set; }

        public string All_WeatherLow { get; set; }

        public string All_Suggested { get; set; }

        public string All_Accepted { get; set; }

        public string All_Ignored { get; set; }

        public string All_AcceptAll { get; set; }

        public string All_IgnoreAll { get; set; }

        public string All_Clear { get; set; }

        public string All_SelectStore { get; set; }

        public string All_DateCompleted { get; set; }

        public string All_NoStore { get; set; }

        public string All_NoStoreTitle { get; set; }

        /// <summary>
        /// Percent and Unknown carry no section prefix, so the key must be the bare name. 'percent'
        /// fills Percent, whereas 'All_Percent' uppercases to ALL_PERCENT, which is not equal to
        /// ALL_PERCENTAGE or to any other name, so nothing is assigned.
        /// </summary>
        public string Percent { get; set; }

        public string Unknown { get; set; }

        public string All_WeekSpecific { get; set; }

        /// <summary>
        /// EmployeeNumber is separate from EmployeeManagement_EmployeeNumber and
        /// Statistics_View_EmployeeNumber. AddString compares whole names and never suffixes, so
        /// the key 'EmployeeNumber' sets only this property and leaves the other two unchanged.
        /// </summary>
        public string EmployeeNumber { get; set; }

        public string All_Before { get; set; }

        public string All_After { get; set; }

        public string All_When { get; set; }

        public string All_Division { get; set; }

        /// <summary>
        /// The comparison does no trimming, so a key with a trailing space, such as 'District ',
        /// uppercases to 'DISTRICT ' and fails to equal DISTRICT, leaving this property unset.
        /// </summary>
        public string District { get; set; }

        public string All_Notification { get; set; }

        public string All_OutstandingException { get; set; }

        public string All_PunchReconciliationReport { get; set; }

        public string All_ResetPassword { get; set; }

        public string All_ResetQuestions { get; set; }

        public string All_GreaterThan { get; set; }

        public string All_LessThan { get; set; }

        public string All_SalesTrend { get; set; }

        public string All_TargetSales { get; set; }

        public string All_Scheduled { get; set; }

        public string All_Exclude { get; set; }

        public string All_Original { get; set; }

        public string All_ReportByStore { get; set; }

        public string All_ReportByDate { get; set; }

        public string All_InvalidDate { get; set; }

        public string All_OpenDate { get; set; }
        public string All_Up { get; set; }
        public string All_UserName { get; set; }
        /// <summary>
        /// JobTitle and StoreVisit_JobTitle are separate properties. One AddString call writes only
        /// to properties whose full names match its key, so filling both takes two calls with two
        /// keys.
        /// </summary>
        public string JobTitle { get; set; }
        public string All_Search { get; set; }
        public string All_ShowQRCode { get; set; }
        public string All_HideQRCode { get; set; }
        public string All_Rejected { get; set; }
        public string All_KPIs { get; set; }
        public string All_LineNumber { get; set; }
        public string All_PartialDay { get; set; }
        public string All_Percentage { get; set; }

        /// <summary>
        /// For BadSession, DashboardAnalyzer, Category and the other unprefixed names, a null value
        /// is stored as null, because SetValue assigns whatever reference it receives and a string
        /// property accepts null.
        /// </summary>
        public string BadSession { get; set; }

        public string All_More { get; set; }

        public string DashboardAnalyzer { get; set; }

        public string All_StoreProfileReport { get; set; }

        public string All_At { get; set; }

        public string Category { get; set; }
        public string All_Neither { get; set; }

        public string All_ReorderCategories { get; set; }

        public string All_SelectColor { get; set; }


        public string All_StoreSelection { get; set; }
        public string All_Agree { get; set; }
        public string All_SomewhatAgree { get; set; }
        public string All_Neutral { get; set; }
        public string All_SomewhatDisagree { get; set; }
        public string All_Disagree { get; set; }
        /// <summary>
        /// An AtAGlance_ name among All_ names. The prefix is part of the key, so a source that
        /// sends 'UseScoring' alone finds no property, and the call ends after scanning every
        /// property without assigning anything.
        /// </summary>
        public string AtAGlance_UseScoring { get; set; }
        public string All_SelectAll { get; set; }
        public string All_MessageOptional { get; set; }
        public string All_NoPermissionEmployeeRecords { get; set; }
        public string All_RateUnits { get; set; }
        public string All_Push_Notification_ToESS { get; set; }
        public string All_Photos { get; set; }
        /// <summary>
        /// Report is separate from AtAGlance_Report. An empty-string value is stored as the empty
        /// string and not turned into null, since AddString passes its value to SetValue unchanged.
        /// </summary>
        public string Report { get; set; }

        /// <summary>
        /// Underscores survive ToUpper, so this name compares as NOTIFICATION_CELEBRATED_YOU. A key
        /// written with spaces, or without the inner underscores, does not match.
        /// </summary>
        public string Notification_Celebrated_You { get; set; }
        public string All_EditAll { get; set; }
        public string All_Menu { get; set; }
        public string All_FontColor { get; set; }
        public string All_NetSales { get; set; }
        public string All_TotalCoverage { get; set; }
        public string All_AuditScores { get; set; }
        public string All_ActionPlans { get; set; }
        public string All_Successful { get; set; }
        public string All_ToDoList { get; set; }
        public string All_TeamActivity { get; set; }
        public string All_ShiftExchanges { get; set; }
        public string All_EditView { get; set; }
        public string All_OpenSurveys { get; set; }
        public string SalesToTarget { get; set; }
        public string Company { get; set; }
        public string All_ToDo { get; set; }
        public string All_FeatureNotSupported { get; set; }
        public string All_AllowImagePermissions { get; set; }
        public string All_RangeStart { get; set; }
        public string All_RangeEnd { get; set; }
        public string Foundation_DropFilesHere { get; set; }
        public string All_NotesRemoved { get; set; }
        public string All_OrClick { get; set; }
        /// <summary>
        /// From All_FilterString down to All_NotNull runs a set of All_ names whose suffixes
        /// largely reappear under the FilterDrawer_ prefix at the end of the class. Keys are
        /// matched whole, so filling one set never fills the other.
        /// </summary>
        public string All_FilterString { get; set; }
        public string All_SortAscString { get; set; }
        public string All_SortDescString { get; set; }
        public string All_SortRemove { get; set; }
        public string All_FilterShowRows { get; set; }
        public string All_FilterShowRowsDate { get; set; }
        public string All_FilterChoose { get; set; }
        public string All_FilterSelect { get; set; }
        public string All_Empty { get; set; }
        public string All_NotEmpty { get; set; }
        public string All_Contains { get; set; }
        public string All_ContainsMatchCase { get; set; }
        public string All_DoesNotContain { get; set; }
        public string All_DoesNotContainMatchCase { get; set; }
        public string All_StartsWith { get; set; }
        public string All_StartsWithMatchCase { get; set; }
        public string All_EndsWith { get; set; }
        public string All_EndsWithMatchCase { get; set; }
        /// <summary>
        /// All_Equal and All_EqualMatchCase differ only by a trailing suffix. Equality of the whole
        /// uppercased name is required, so the key 'All_Equal' sets All_Equal alone and never
        /// reaches the longer name.
        /// </summary>
        public string All_Equal { get; set; }
        public string All_EqualMatchCase { get; set; }
        public string All_Null { get; set; }
        public string All_NotNull { get; set; }

        /// <summary>
        /// Start of the Dashboard_ names. A key such as 'DASHBOARD_ISNOTADASHBOARDKPI' is already
        /// uppercase, and the property name uppercases to the same text, so the value lands here.
        /// Because the test is ordinal string equality after uppercasing, no partial or wildcard
        /// key can select a whole group.
        /// </summary>
        public string Dashboard_IsNotADashboardKPI { get; set; }

        public string Dashboard_StoreGroup { get; set; }

        public string Dashboard_ThereIsNoStoreIn { get; set; }

        public string Dashboard_ResourceMaterials { get; set; }

        public string Dashboard_CoachingSuggestions { get; set; }

        public string Dashboard_FocusKPIs { get; set; }

        public string Dashboard_OpportunityDescription { get; set; }

        public string Dashboard_NoKPISelected { get; set; }

        public string Dashboard_NumberOfKPIsCannotExceedSeven { get; set; }
        public string Dashboard_KPIs { get; set; }

        public string Dashboard_CustomLayout { get; set; }

        public string Dashboard_IncludeTerminatedEmployees { get; set; }

        public string Dashboard_NoDefaultLayout { get; set; }

        public string Dashboard_MyLayout { get; set; }

        public string Dashboard_LoadDashboard { get; set; }

        public string Dashboard_CompOnly { get; set; }

        public string Dashboard_Analyze { get; set; }
        public string Dashboard_ComparingToTargetWithLY { get; set; }
        public string Dashboard_ComparingToLY { get; set; }
        public string Dashboard_ComparingToLW { get; set; }
        public string Dashboard_LastUpdate { get; set; }
        public string Dashboard_Through { get; set; }
        public string Dashboard_LayoutRemovedSuccessfully { get; set; }

        public string Dashboard_CompStoresOnly { get; set; }

        public string Dashboard_Alternate { get; set; }

        public string Dashboard_Compare_Menu { get; set; }

        public string Dashboard_CompareToTarget { get; set; }

        public string Dashboard_CompareToLW { get; set; }

        public string Dashboard_CompareToLY { get; set; }

        public string Dashboard_CompareToTargetWithLY { get; set; }

        public string Dashboard_Dashboards_Menu { get; set; }

        public string Dashboard_Custom { get; set; }

        public string Dashboard_ExecutiveDashboard { get; set; }

        public string Dashboard_LoadAlternateDashboard { get; set; }

        public string Dashboard_Classic { get; set; }

        public string Dashboard_Tables { get; set; }

        public string Dashboard_Gauges { get; set; }

        public string Dashboard_Charts { get; set; }

        public string Dashboard_Values { get; set; }

        public string Dashboard_View_Menu { get; set; }

        public string Dashboard_CurrentSegment { get; set; }

        public string Dashboard_LastSlot { get; set; }

        public string Dashboard_ManageAlternateLayouts { get; set; }

        public string Dashboard_TimePeriod_Menu { get; set; }

        public string Dashboard_CompareTo { get; set; }

        public string Dashboard_DisplayVariance { get; set; }

        public string Dashboard_Segments { get; set; }

        public string Dashboard_CO { get; set; }

        public string Dashboard_LoadAll { get; set; }

        public string Dashboard_ProgressChart { get; set; }

        public string Dashboard_PieChart { get; set; }

        public string Dashboard_AlternateLayoutNameRequired { get; set; }

        public string Dashboard_TheKPI { get; set; }

        public string Dashboard_EditDashboardKPI { get; set; }

        public string Dashboard_Leaderboards { get; set; }

        public string Dashboard_LeaderboardKpis { get; set; }

        public string Dashboard_ManageLeaderboards { get; set; }

        public string Dashboard_LoadLeaderboard { get; set; }

        public string Dashboard_LeaderboardType { get; set; }

        public string Dashboard_RankBy { get; set; }

        public string Dashboard_RankWithin { get; set; }

        public string Dashboard_RankOn { get; set; }

        public string Dashboard_EditLeaderboard { get; set; }

        public string Dashboard_LastCompleted { get; set; }

        public string Dashboard_LastCompletedWeek { get; set; }

        public string Dashboard_LastCompletedPeriod { get; set; }

        public string Dashboard_LastCompletedMonth { get; set; }

        public string Dashboard_LastCompletedQuarter { get; set; }

        public string Dashboard_LastCompletedSeason { get; set; }

        public string Dashboard_LastCompletedYear { get; set; }
        public string Dashboard_PerformanceQuadrant { get; set; }
        public string Dashboard_SelectYAxis { get; set; }
        public string Dashboard_SelectXAxis { get; set; }

        /// <summary>
        /// StatisticsCompare_ and Statistics_ are different prefixes.
        /// 'statisticscompare_changecompare_menu' matches this property, while
        /// 'Statistics_ChangeCompare_Menu' matches nothing.
        /// </summary>
        public string StatisticsCompare_ChangeCompare_Menu { get; set; }

        public string Statistics_ComparisonVariance { get; set; }

        public string Statistics_Load { get; set; }

        public string Statistics_ComparisonPeriod { get; set; }

        public string Statistics_NoDataFoundForCompare { get; set; }

        public string Statistics_ComparePeriodTwoWeekEmpty { get; set; }

        public string Statistics_ComparePeriodOneWeekEmpty { get; set; }

        public string Statistics_ComparePeriodTwoYearEmpty { get; set; }

        public string Statistics_ComparePeriodOneYearEmpty { get; set; }

        public string Statistics_NoKPISelectedForCompare { get; set; }

        public string Statistics_KPIsLimitForComparison { get; set; }

        public string Statistics_ShowPercent { get; set; }

        public string Statistics_ShowPercentAbsolute { get; set; }

        public string Statistics_CompareSpecific { get; set; }

        public string Statistics_CompareLastYear { get; set; }

        public string Statistics_ComparePrior { get; set; }

        /// <summary>
        /// Statistics_Week is separate from All_Week, and Statistics_Year from All_Year. When a
        /// source sends values under both keys, each call lands on its own property; sending the
        /// same key twice keeps only the later value.
        /// </summary>
        public string Statistics_Week { get; set; }

        public string Statistics_Year { get; set; }

        public string Statistics_SelectUpToFiveKPIs { get; set; }

        public string Statistics_SecondComparison { get; set; }

        public string Statistics_FirstComparison { get; set; }

        public string Statistics_CannotRemoveTargetKPI { get; set; }

        public string Statistics_View_EmployeeNumber { get; set; }

        public string Statistics_UnableToGetCurrentTimePeriodWhenGettingTotals { get; set; }

        public string Statistics_Table_Menu { get; set; }

        public string Statistics_SegmentsScheduled { get; set; }

        public string Statistics_SuccessSegments { get; set; }

        public string Statistics_SuccessPercent { get; set; }

        public string Statistics_KPIs { get; set; }

        public string Statistics_TargetKPIs { get; set; }

        public string Statistics_NoteSaved { get; set; }

        public string Statistics_NoteDeleted { get; set; }

        public string Statistics_NoteEmpty { get; set; }

        public string Statistics_EditNote { get; set; }

        public string Statistics_AddNote { get; set; }

        public string Statistics_CustomInvalidFromDate { get; set; }

        public string Statistics_CustomNoToDateSelected { get; set; }

        public string Statistics_CustomNoFromDateSelected { get; set; }

        public string Statistics_CustomTitle { get; set; }

        public string Statistics_View_Menu { get; set; }

        public string Statistics_ToTarget { get; set; }

        public string Statistics_TimePeriod_Menu { get; set; }

        public string Statistics_Custom { get; set; }

        public string Statistics_Compare { get; set; }

        public string Statistics_AdjustKPIs { get; set; }

        public string Statistics_SaveMyLayout { get; set; }

        public string Statistics_SaveUserGroupLayout { get; set; }

        public string Statistics_RestoreDefaultLayout { get; set; }

        public string Statistics_Print_Menu { get; set; }

        public string Statistics_Chart_Menu { get; set; }

        public string Statistics_Employee_Menu { get; set; }

        public string Statistics_TimePeriod { get; set; }

        public string Statistics_ExportNotes { get; set; }

        /// <summary>
        /// Start of the AtAGlance_ names, which continue, with a few other prefixes mixed in, down
        /// to AtAGlance_SurveyLocations. AddString has no notion of sections: it checks each key
        /// against every public instance property of the class, so a key is found wherever its
        /// property is declared.
        /// </summary>
        public string AtAGlance_ContentType { get; set; }

        public string AtAGlance_ContentID { get; set; }

        public string AtAGlance_ContentItem { get; set; }

        public string AtAGlance_Recurrence { get; set; }

        public string AtAGlance_ContentPercentageComplete { get; set; }

        public string AtAGlance_Event { get; set; }

        public string AtAGlance_Task { get; set; }

        public string AtAGlance_ViewDateRange { get; set; }

        public string AtAGlance_RecurringTasks { get; set; }

        public string AtAGlance_EventSaved { get; set; }

        public string AtAGlance_AddAttachment { get; set; }

        public string AtAGlance_EditEvent { get; set; }

        public string AtAGlance_MessageSaved { get; set; }

        public string AtAGlance_PhotoRequired { get; set; }

        public string AtAGlance_AssignTaskUsers { get; set; }

        public string AtAGlance_PhotoRequiredTitle { get; set; }

        public string AtAGlance_EditMessage { get; set; }

        public string AtAGlance_InvalidEndDateForEvent { get; set; }

        public string AtAGlance_EndDateRequired { get; set; }

        public string AtAGlance_StartDateRequired { get; set; }

        public string AtAGlance_NoDescriptionEnteredForMessage { get; set; }

        public string AtAGlance_Description { get; set; }


        public string AtAGlance_AddEvent { get; set; }

        public string AtAGlance_AddMessage { get; set; }

        public string AtAGlance_NoWeekAfter { get; set; }

        public string AtAGlance_NoWeekBefore { get; set; }

        public string AtAGlance_WeeklyView { get; set; }

        public string AtAGlance_EventDetails { get; set; }

        public string AtAGlance_AttachmentWithColon { get; set; }

        public string AtAGlance_EndDate { get; set; }

        public string AtAGlance_StartDate { get; set; }

        public string AtAGlance_TagEvent { get; set; }

        public string AtAGlance_EventName { get; set; }

        public string AtAGlance_ViewAllEvents { get; set; }

        public string AtAGlance_ViewAllMessages { get; set; }

        public string AtAGlance_ViewAllTasks { get; set; }

        public string AtAGlance_BreakType { get; set; }

        public string AtAGlance_PrintMgmtSchedules { get; set; }

        public string AtAGlance_LYNotes { get; set; }

        public string AtAGlance_PrintBreaks { get; set; }

        public string AtAGlance_PrintGantt { get; set; }

        public string AtAGlance_ViewAll { get; set; }

        public string AtAGlance_ViewLYNotes { get; set; }

        public string AtAGlance_SelectAStore { get; set; }

        public string AtAGlance_Report { get; set; }

        public string AtAGlance_DailyTwirlReport { get; set; }

        public string AtAGlance_DailyGoalSheet { get; set; }

        public string AtAGlance_Events { get; set; }

        public string AtAGlance_Rankings { get; set; }

        public string AtAGlance_Schedule { get; set; }

        /// <summary>
        /// AAG_ is a prefix distinct from AtAGlance_. The two names here are reached only by keys
        /// beginning AAG_, since the comparison never relates one prefix to another.
        /// </summary>
        public string AAG_TaskAlreadyRemoved { get; set; }

        public string AAG_MarkUnableToComplete { get; set; }

        public string AtAGlance_Messages { get; set; }

        public string AtAGlance_Tasks { get; set; }

        public string AtAGlance_Targets { get; set; }

        public string AtAGlance_ManageLayout { get; set; }

        public string AtAGlance_ViewAllContent { get; set; }

        public string AtAGlance_ViewWeek_Menu { get; set; }

        public string AtAGlance_TimePeriodSelection { get; set; }

        public string AtAGlance_SaveLayout { get; set; }

        public string AtAGlance_LoadLayout { get; set; }

        public string AtAGlance_Name { get; set; }

        public string AtAGlance_Message { get; set; }

        public string AtAGlance_StartDateHeader { get; set; }

        public string AtAGlance_EndDateHeader { get; set; }

        public string AtAGlance_StartTime { get; set; }

        public string AtAGlance_EndTime { get; set; }

        public string AtAGlance_SalesLeadership { get; set; }

        public string AtAGlance_AddTask { get; set; }

        public string AtAGlance_TaskComplete { get; set; }

        public string AtAGlance_TaskName { get; set; }

        public string AtAGlance_Recurring { get; set; }

        public string AtAGlance_TrackTaskCompletion { get; set; }

        public string AtAGlance_Critical { get; set; }

        public string AtAGlance_TaskDescription { get; set; }

        public string AtAGlance_TaskCategory { get; set; }

        public string AtAGlance_TaskDetails { get; set; }

        public string AtAGlance_TaskNumber { get; set; }

        public string AtAGlance_TaskCategoryNoColon { get; set; }

        public string AtAGlance_Reason { get; set; }

        public string AtAGlance_CompletedBy { get; set; }

        public string AtAGlance_ExpectedWorkEffortNoColon { get; set; }

        public string AtAGlance_Comments { get; set; }

        public string AtAGlance_NotCompleted { get; set; }

        public string AtAGlance_Completed { get; set; }

        public string AtAGlance_UnableToComplete { get; set; }

        public string AtAGlance_DidNotWillNot { get; set; }

        public string AtAGlance_ChangeTaskStatus { get; set; }

        public string AtAGlance_PercentageTW { get; set; }

        public string AtAGlance_PercentageTY { get; set; }

        public string AtAGlance_EditTask { get; set; }

        public string AtAGlance_TaskDetailsOccurs { get; set; }

        public string AtAGlance_TaskDetailsEvery { get; set; }

        public string AtAGlance_TaskDetailsWeeksOn { get; set; }

        public string AtAGlance_TaskDetailsOnDay { get; set; }

        public string AtAGlance_TaskDetailsOfEvery { get; set; }

        public string AtAGlance_TaskDetailsMonths { get; set; }

        public string All_First { get; set; }

        public string All_Second { get; set; }

        public string All_Third { get; set; }

        public string All_Fourth { get; set; }

        public string All_Last { get; set; }

        public string All_Weekday { get; set; }

        /// <summary>
        /// All_WeekEndDay has a capital E in the middle. Because both sides are uppercased, the
        /// keys 'All_WeekendDay' and 'ALL_WEEKENDDAY' both reach it, since each becomes
        /// ALL_WEEKENDDAY.
        /// </summary>
        public string All_WeekEndDay { get; set; }

        public string AtAGlance_TaskDetailsUntil { get; set; }

        public string AtAGlance_TaskDetailsEffective { get; set; }

        public string AtAGlance_TaskDetailsTimes { get; set; }

        public string AtAGlance_TaskDetailsDays { get; set; }

        public string AtAGlance_TaskDetailsDurationOf { get; set; }

        public string AtAGlance_TaskDetailsFor { get; set; }

        public string AtAGlance_TaskDetailsOnThe { get; set; }

        public string AtAGlance_TaskDuration { get; set; }

        public string AtAGlance_DurationOfTask { get; set; }

        public string AtAGlance_Days { get; set; }

        public string AtAGlance_TaskRecurrence { get; set; }

        public string AtAGlance_RecurrencePattern { get; set; }

        public string AtAGlance_NoRecurrenceMessage { get; set; }

        public string AtAGlance_TaskRecurEvery { get; set; }

        public string AtAGlance_TaskRecurWeeksOn { get; set; }

        public string All_OfEvery { get; set; }

        public string All_The { get; set; }

        /// <summary>
        /// All_Month_s keeps an underscore before the final s, and the key must carry it too:
        /// 'All_Months' uppercases to ALL_MONTHS, which differs from ALL_MONTH_S, so that key
        /// assigns nothing.
        /// </summary>
        public string All_Month_s { get; set; }

        public string AtAGlance_RangeOfRecurrence { get; set; }

        public string AtAGlance_Start { get; set; }

        public string AtAGlance_NoEndDate { get; set; }

        public string AtAGlance_EndAfter { get; set; }

        public string AtAGlance_EndBy { get; set; }

        public string AtAGlance_Occurences { get; set; }

        public string AtAGlance_InvalidRecurrenceWeeks { get; set; }

        public string AtAGlance_RecurrenceDaysRequired { get; set; }

        public string AtAGlance_OverlappingTasks { get; set; }

        public string AtAGlance_DaysSelectedNotWithinRange { get; set; }

        public string AtAGlance_InvalidRecurrenceDays { get; set; }

        public string AtAGlance_InvalidRecurrenceMonths { get; set; }

        public string AtAGlance_InvalidOccurences { get; set; }

        public string AtAGlance_InvalidStartDateForEvent { get; set; }

        public string AtAGlance_NameRequired { get; set; }

        public string AtAGlance_TaskSaved { get; set; }

        public string AtAGlance_AssignedTasks { get; set; }

        public string AtAGlance_ThisWeek { get; set; }

        public string AtAGlance_NextWeek { get; set; }

        public string AtAGlance_OpenTasks { get; set; }

        public string AtAGlance_CompletedEarly { get; set; }

        public string AtAGlance_ThisWeekStatus { get; set; }

        public string AtAGlance_UpcomingTasks { get; set; }

        public string AtAGlance_PercentCompleteOnTime { get; set; }
        public string AtAGlance_ThisYear { get; set; }
        public string AtAGlance_TopStore { get; set; }
        public string AtAGlance_PastDue { get; set; }
        public string AtAGlance_TotalCount { get; set; }
        public string AtAGlance_AddOwnerAndAlert { get; set; }
        public string AtAGlance_StoreDatesEffortRecurrenceSelection { get; set; }
        public string AtAGlance_GeneralTaskInfo { get; set; }
        public string AtAGlance_ExpectedWorkEffort { get; set; }
        public string AtAGlance_InHours { get; set; }
        public string AtAGlance_EnterEmails { get; set; }
        public string AtAGlance_TaskStatusAlertDate { get; set; }
        public string AtAGlance_TaskLevel { get; set; }
        public string AtAGlance_SummaryLevel { get; set; }
        public string AtAGlance_SelectUsers { get; set; }
        public string AtAGlance_ImportDetails { get; set; }
        public string AtAGlance_LocationMessage { get; set; }
        public string AtAGlance_Dashboard_Menu { get; set; }
        public string AtAGlance_TaskCategories_Menu { get; set; }
        public string AtAGlance_Color { get; set; }
        public string AtAGlance_TaskCategories { get; set; }
        public string AtAGlance_TaskCategoryEmpty { get; set; }
        public string AtAGlance_TaskCalendar_Menu { get; set; }
        public string AtAGlance_ViewEditTask_Menu { get; set; }
        public string AtAGlance_TaskStoreGroups { get; set; }
        public string AtAGlance_TaskStoreGroupsEmpty { get; set; }
        public string AtAGlance_TaskStoreGroupsIdentical { get; set; }
        public string AtAGlance_Reporting_Menu { get; set; }
        public string AtAGlance_TaskSummary { get; set; }
        public string AtAGlance_StoreStats { get; set; }
        public string AtAGlance_AddTaskCategory { get; set; }
        public string AtAGlance_EditTaskCategory { get; set; }
        public string AtAGlance_NoPermissionToDelete { get; set; }
        public string AtAGlance_NoPermissionToEdit { get; set; }
        public string AtAGlance_ViewTaskCompletedStores { get; set; }
        public string AtAGlance_ViewTaskNotCompletedStores { get; set; }
        public string AtAGlance_PrintStatus { get; set; }
        public string AtAGlance_TaskStoreGroupType { get; set; }
        public string AtAGlance_EventCalendar { get; set; }
        public string AtAGlance_TopStores { get; set; }
        public string AtAGlance_UnableToDeleteStartedTask { get; set; }
        public string AtAGlance_UnableToEditStartedTask { get; set; }
        public string AtAGlance_RequestPostMortem { get; set; }
        public string AtAGlance_SetupEventPostMortem { get; set; }
        public string AtAGlance_KPIPerformance { get; set; }
        public string AtAGlance_SchedulingStatistics { get; set; }
        public string AtAGlance_SurveyQuestions { get; set; }
        public string AtAGlance_RecapSection { get; set; }
        public string AtAGlance_PostMortemStartDate { get; set; }
        public string AtAGlance_PostMortemEndDate { get; set; }
        public string AtAGlance_PostMortemDatesAndUsers { get; set; }
        public string AtAGlance_EventPostMortem { get; set; }
        public string AtAGlance_EventStartEndTimes { get; set; }
        public string AtAGlance_NoPostMortemAvailable { get; set; }
        public string AtAGlance_RecapSuccessQuestionOne { get; set; }
        public string AtAGlance_RecapSuccessQuestionTwo { get; set; }
        public string AtAGlance_RecapSuccessQuestionThree { get; set; }
        public string AtAGlance_NoLYNotesAvailable { get; set; }
        public string AtAGlance_EventPostMortemSelectUsers { get; set; }
        public string AtAGlance_DuplicateDisplayForPostMortem { get; set; }
        public string AtAGlance_ImportEvents { get; set; }
        public string AtAGlance_ImportEventsWrongContent { get; set; }
        public string AtAGlance_ImportEventsWrongFile { get; set; }
        public string AtAGlance_AssignedTo { get; set; }
        public string AtAGlance_UnableToEditEndedTask { get; set; }
        public string AtAGlance_ShowInESS { get; set; }
        public string AtAGlance_HighAlertMessage { get; set; }
        public string AtAGlance_HighAlertMessages { get; set; }
        public string AtAGlance_UrgentMessages { get; set; }
        public string AtAGlance_UrgentMessageTemplate { get; set; }
        public string AtAGlance_UrgentMessagesTemplate { get; set; }
        public string AtAGlance_BulletinBoard { get; set; }
        public string AtAGlance_ProjectTaskEdit { get; set; }
        public string AtAGlance_UnableToDeletePostMortem { get; set; }
        public string AtAGlance_TaskID { get; set; }
        public string AtAGlance_ViewPostMortem { get; set; }
        public string AtAGlance_ViewPostMortemHistory { get; set; }
        public string AtAGlance_StatisticsType { get; set; }
        public string AtAGlance_StatisticsValue { get; set; }
        public string AtAGlance_AvgUnassignedPerWeek { get; set; }
        public string AtAGlance_PPOH { get; set; }
        public string AtAGlance_AvailabilityPercent { get; set; }
        public string AtAGlance_PeakCoveragePercent { get; set; }
        public string AtAGlance_StoreSurvey { get; set; }
        public string AtAGlance_StoreSurveyName { get; set; }
        public string AtAGlance_CreateStoreSurvey { get; set; }
        public string AtAGlance_ViewStoreSurveyHistory { get; set; }
        public string AtAGlance_StoreSurveyNameRequired { get; set; }
        public string AtAGlance_SetUpStoreSurvey { get; set; }
        public string AtAGlance_ReasonRequired { get; set; }
        public string AtAGlance_MissingReason { get; set; }
        public string AtAGlance_StoreSurveyAvailableStartDate { get; set; }
        public string AtAGlance_StoreSurveyAvailableEndDate { get; set; }
        public string AtAGlance_NoSurveyAvailable { get; set; }
        public string AtAGlance_UnableToOpenAttachment { get; set; }
        public string AtAGlance_CannotDeleteCompletedTasks { get; set; }
        public string AtAGlance_SurveyAgreeDisagree { get; set; }
        public string AtAGlance_SurveyText { get; set; }
        public string AtAGlance_SurveyStores { get; set; }
        public string AtAGlance_SurveyLocations { get; set; }
        /// <summary>
        /// The EmployeeManagement_, Scheduling_ and Scheduler_ prefixes are interleaved from here
        /// on. Scheduling_ and Scheduler_ are different text, so 'Scheduling_Parameters' fills this
        /// property but 'Scheduler_Parameters' matches no property at all.
        /// </summary>
        public string EmployeeManagement_ScheduledOutsideAvailability { get; set; }
        public string Scheduling_AutoGenerateAlerts { get; set; }
        public string Scheduling_Keyholders { get; set; }
        public string Scheduling_Parameters { get; set; }
        public string Scheduling_OpenCloseExceeds { get; set; }
        public string Scheduling_OpenCloseExceedsHeader { get; set; }
        public string Scheduling_EmployeeAlreadyAdded { get; set; }
        public string Scheduling_EmployeeWithSameNumberExists { get; set; }
        public string Scheduling_CannotEditEmpNum { get; set; }
        public string Scheduling_UnsavedChangesPrompt { get; set; }
        public string Scheduling_EmployeesProcessed { get; set; }
        public string Scheduler_ScheduleIsEmpty { get; set; }
        public string Scheduling_TargetHours { get; set; }
        public string Scheduling_NonSellingPercent { get; set; }
        public string Scheduling_SellingPercent { get; set; }
        public string Scheduler_Department_Assignment { get; set; }
        public string Scheduler_ScheduleHasBeenAlreadyPosted { get; set; }
        public string Scheduler_SchedulePosted { get; set; }
        public string Scheduler_PostScheduleQuestion { get; set; }
        public string Scheduler_Violations { get; set; }
        public string Scheduler_SellingPeople { get; set; }
        public string Scheduler_NSPeople { get; set; }
        public string Scheduler_TotalPeople { get; set; }
        public string EmployeeManagement_RequiredForEvery { get; set; }
        public string EmployeeManagement_PerDayScheduled { get; set; }
        public string EmployeeManagement_DashScheduled { get; set; }
        public string EmployeeManagement_MaxShifts { get; set; }
        public string EmployeeManagement_SecondBreakRequiredAfter { get; set; }
        public string EmployeeManagement_Second { get; set; }
        public string EmployeeManagement_MinuteBreakRequiredAfter { get; set; }
        public string EmployeeManagement_HoursWeeklyOT { get; set; }
        public string EmployeeManagement_HoursDailyOT { get; set; }
        public string EmployeeManagement_MinHours { get; set; }
        public string EmployeeManagement_MaxHours { get; set; }
        public string EmployeeManagement_PerWeekScheduled { get; set; }
        /// <summary>
        /// Digits are left unchanged by ToUpper, so this name compares as SCHEDULER_FLAG400. A key
        /// must carry the same digits; 'Scheduler_Flag' or 'Scheduler_Flag 400' does not match.
        /// </summary>
        public string Scheduler_Flag400 { get; set; }
        public string EmployeeManagement_NextDayRestPeriodGreater { get; set; }
        public string EmployeeManagement_PreviousDayRestPeriodGreater { get; set; }
        public string EmployeeManagement_YouHavePendingTimeOffRequestsInStores { get; set; }
        public string EmployeeManagement_YourRequestFor { get; set; }
        public string EmployeeManagement_HasBeen { get; set; }
        public string EmployeeManagement_Approve { get; set; }
        public string EmployeeManagement_Deny { get; set; }
        /// <summary>
        /// Separate from All_ResetPassword, declared earlier. The same suffix under two prefixes
        /// gives two independent properties, each set only by its own key.
        /// </summary>
        public string UserManagement_ResetPassword { get; set; }
        public string UserManagement_PasswordChangedSuccessfully { get; set; }
        public string EmployeeManagement_Notes { get; set; }
        public string EmployeeManagement_ApprovedStart { get; set; }
        public string EmployeeManagement_ApprovedEnd { get; set; }
        public string EmployeeManagement_ResponseNotes { get; set; }
        public string EmployeeManagement_RequestDate { get; set; }
        public string EmployeeManagement_Denied { get; set; }
        public string EmployeeManagement_Modified { get; set; }
        public string EmployeeManagement_Approved { get; set; }
        public string EmployeeManagement_Requested { get; set; }
        public string Scheduler_EmployeeAlreadyBorrowedForPeriod { get; set; }
        public string Scheduler_EndDateMustBeAfterStartDate { get; set; }
        public string Scheduler_BorrowDateMustBeAfterStartDate { get; set; }
        public string Scheduler_EmployeeResidesAtThisLocation { get; set; }
        public string Scheduler_EmployeeAlreadyBorrowed { get; set; }
        public string Scheduler_CanNotBorrowAnEmployeeOfEqualOrGreaterJobTitle { get; set; }
        public string Scheduler_CanNotBorrowAnEmployeeOfGreaterJobTitle { get; set; }
        public string Scheduler_EmployeeNotFound { get; set; }
        public string Scheduler_NoEmployees { get; set; }
        public string EmployeeManagement_Employee { get; set; }
        public string EmployeeManagement_Required { get; set; }
        public string EmployeeManagement_Available { get; set; }
        public string EmployeeManagement_AvailabilityByWeek { get; set; }
        public string Scheduler_WrongData { get; set; }
        public string EmployeeManagement_StartMustBeAfterEnd { get; set; }
        public string EmployeeManagement_ErrorInStartDate { get; set; }
        public string EmployeeManagement_ErrorInEndDate { get; set; }
        public string EmployeeManagement_ShiftOverlap { get; set; }
        public string Scheduler_DefaultAvailabilitySavedSuccessfully { get; set; }
        public string Scheduler_WeekAvailabilitySavedSuccessfully { get; set; }
        public string EmployeeManagement_Vacation { get; set; }
        public string EmployeeManagement_Unavailable { get; set; }

        public string EmployeeManagement_End { get; set; }
        public string EmployeeManagement_Start { get; set; }
        public string Scheduler_WeekColon { get; set; }
        public string Scheduler_EnterValidWeek { get; set; }
        public string EmployeeManagement_SaveForWeek { get; set; }
        public string EmployeeManagement_SaveAsDefault { get; set; }
        public string EmployeeManagement_ViewAvailabilityByWeek { get; set; }
        public string EmployeeManagement_Availability { get; set; }
        public string Scheduler_ThereAreNoEmployees { get; set; }
        public string Scheduler_TerminationConfirmation { get; set; }
        public string Scheduler_TerminateEmployee { get; set; }
        public string Scheduler_ReturnToScheduling { get; set; }
        public string Scheduler_BorrowEmployee { get; set; }
        public string Scheduler_PleaseSelectAStore { get; set; }
        public string Scheduler_NewFieldsRequired { get; set; }
        public string EmployeeManagement_LeavingDateBeforeStartDate { get; set; }
        public string Scheduler_FieldsRequired { get; set; }
        public string Scheduler_EmpNum { get; set; }
        public string Scheduler_Buckets4 { get; set; }
        public string Scheduler_Buckets3 { get; set; }
        public string Scheduler_Day { get; set; }
        public string Scheduler_Totals { get; set; }
        public string Scheduler_RecommendedRowName { get; set; }
        public string Scheduler_SellingRowName { get; set; }
        public string Scheduler_NonsellingRowName { get; set; }
        public string Scheduler_TargetRowName { get; set; }
        public string Scheduler_ChangeTotalDisplay { get; set; }
        public string Scheduler_WageToSalesTarget { get; set; }
        /// <summary>
        /// Activity has no prefix and is not the same property as Scheduler_Activity or
        /// ESS_Activity, so the bare key 'activity' fills only this one.
        /// </summary>
        public string Activity { get; set; }
        public string Scheduler_EmployeeRecords { get; set; }
        public string Scheduler_EmployeeAvailability { get; set; }
        public string Scheduler_EmployeeQualifications { get; set; }
        public string EmployeeManagement_EmployeeSelfService { get; set; }
        public string EmployeeManagement_TimeOffRequests { get; set; }
        public string Scheduler_StoreHours_Menu { get; set; }
        public string Scheduler_CoverageSettings_Menu { get; set; }
        public string Scheduler_RecommendedCoverage { get; set; }
        public string Scheduler_Reforecast { get; set; }
        public string Scheduler_CentralCoverage { get; set; }
        public string Scheduler_Schedules_Menu { get; set; }
        public string Scheduler_SaveScheduleTemplate { get; set; }
        public string Scheduler_LoadSchedule { get; set; }
        public string Scheduler_DeleteScheduleTemplate { get; set; }
        public string Scheduler_Unassignedshiftsbeingposted { get; set; }
        public string Scheduler_GenerateSchedule { get; set; }
        public string Scheduler_PostSchedule { get; set; }
        public string Scheduler_UnassignedShiftsSummary { get; set; }
        public string Scheduler_ClearDay { get; set; }
        public string Scheduler_ClearWeek { get; set; }
        public string Scheduler_StaffGroups { get; set; }
        public string Scheduler_RemoveFilter { get; set; }
        public string Scheduler_Day_Menu { get; set; }
        public string Scheduler_Timeslot_Menu { get; set; }
        public string Scheduler_Share_Menu { get; set; }
        public string Scheduler_Schedule { get; set; }
        public string Scheduler_Gantt { get; set; }
        public string Scheduler_Email { get; set; }
        public string Scheduler_ScheduleStatistics { get; set; }
        public string Scheduler_ActivityReport { get; set; }
        public string Scheduler_PrintManagementSchedule { get; set; }
        public string Scheduler_EnterTemplateName { get; set; }
        public string Scheduler_Templates { get; set; }
        public string Scheduler_TemplatesName { get; set; }
        public string Scheduler_Events { get; set; }
        public string Scheduler_TotalOpenHours { get; set; }
        public string Scheduler_YouHaveScheduledShifts { get; set; }
        public string Scheduler_OverlappingShifts { get; set; }
        public string Scheduler_VerifyOpenHours { get; set; }
        public string Scheduler_SelectHistory { get; set; }
        public string Scheduler_MinMaxValues { get; set; }
        public string Scheduler_Finish { get; set; }
        /// <summary>
        /// The StoreHours_ prefix is repeated in the suffix here. The key is the whole name, so
        /// 'StoreHours' alone does not match, while 'storehours_storehours' does.
        /// </summary>
        public string StoreHours_StoreHours { get; set; }
        public string Scheduler_SelectHistoryForStaffingPattern { get; set; }
        public string Scheduler_ChooseSpecificWeeks { get; set; }
        public string Scheduler_SetMinMaxSellingStaff { get; set; }
        public string Scheduler_GenerateRecommendedCoverage { get; set; }
        public string Scheduler_ChooseWeek { get; set; }
        public string StoreHours_Open { get; set; }
        public string StoreHours_Close { get; set; }
        public string Scheduler_TY_LY_Blended { get; set; }
        public string Scheduler_TrailingWeeks { get; set; }
        public string Scheduler_PreviousYears { get; set; }
        public string Scheduler_Specific { get; set; }
        public string Scheduler_CalendarPrevious { get; set; }
        public string Scheduler_Available { get; set; }
        public string Scheduler_Chosen { get; set; }
        public string Statistics_Budget { get; set; }
        public string Scheduler_Sales { get; set; }
        public string Scheduler_SellingHours { get; set; }
        public string Scheduler_SPH { get; set; }
        public string Scheduler_MinSelling { get; set; }
        public string Scheduler_MaxSelling { get; set; }
        public string Scheduler_OpenStaff { get; set; }
        public string Scheduler_CloseStaff { get; set; }
        public string Scheduler_IncorrectData { get; set; }
        public string Scheduler_OpenStaffMustBeNonNegativeInteger { get; set; }
        public string Scheduler_CloseStaffMustBeNonNegativeInteger { get; set; }
        public string Scheduler_MinStaffTooHigh { get; set; }
        public string Scheduler_MaxStaffTooLow { get; set; }
        public string Scheduler_RecommendedCoverageError { get; set; }
        public string Scheduler_TargetsNotSetForStores { get; set; }
        public string Scheduler_IncorrectMin { get; set; }
        public string Scheduler_IncorrectMax { get; set; }
        public string Scheduler_CentralRecommendedCoverageError { get; set; }
        public string Scheduler_SelectActivity { get; set; }
        public string Scheduler_SelectShift { get; set; }
        public string Scheduler_RemoveActivity { get; set; }
        public string Scheduler_RemoveShift { get; set; }
        public string Scheduler_CopyShift { get; set; }
        public string Scheduler_PasteShift { get; set; }
        public string Scheduler_BuildTrend { get; set; }
        public string Scheduler_ViewTrend { get; set; }
        public string Scheduler_AdjustValues { get; set; }
        public string Scheduler_SetReforecastRange { get; set; }
        /// <summary>
        /// Scheduler_CurrentWeekOnly, Scheduler_CurrentLastWeek, Scheduler_CurrentLast2Weeks,
        /// Scheduler_CurrentLast3Weeks and the later Scheduler_CurrentLast13Weeks differ only by a
        /// digit or by its absence. Each key reaches exactly one of them, because the whole
        /// uppercased name must be equal.
        /// </summary>
        public string Scheduler_CurrentWeekOnly { get; set; }
        public string Scheduler_CurrentLastWeek { get; set; }
        public string Scheduler_CurrentLast2Weeks { get; set; }
        public string Scheduler_CurrentLast3Weeks { get; set; }
        public string Scheduler_NotEnoughData { get; set; }
        public string Scheduler_ActualWTD { get; set; }
        public string Scheduler_TargetWTD { get; set; }
        public string Scheduler_Variance { get; set; }
        public string Scheduler_Trend { get; set; }
        public string Scheduler_Projected { get; set; }
        public string Scheduler_TotalBudget { get; set; }
        public string Scheduler_AllDays { get; set; }
        public string Scheduler_MinSellingHours { get; set; }
        public string Scheduler_ScheduledSelling { get; set; }
        public string Scheduler_OverrideMinMaxStaff { get; set; }
        public string Scheduler_NoStoreSelectedMessage { get; set; }
        public string Scheduler_AutoGeneratingScheduleAction { get; set; }
        public string Scheduler_RecommendedCoverageRequired { get; set; }
        public string Scheduler_ZoneHasNotBeenSet { get; set; }
        public string Scheduler_CurrentOrPreviousWeeksMessage { get; set; }
        public string Scheduler_ActivityStandardsHaveNotBeenSet { get; set; }
        public string Scheduler_ScheduleLockedMessage { get; set; }
        public string Scheduler_AllActivitiesExceptNSWillBeRemoved { get; set; }
        public string Scheduler_IdealShiftLength { get; set; }
        public string Scheduler_IdealBreakLength { get; set; }
        public string Scheduler_GenerateNS { get; set; }
        public string Scheduler_EmployeeMinMax { get; set; }
        public string Scheduler_MaxActivitiesPerShift { get; set; }
        public string Scheduler_GenerateSFL { get; set; }
        public string Scheduler_CouldNotAssignOC { get; set; }
        public string Scheduler_NoSFL { get; set; }
        public string Scheduler_NoOC { get; set; }
        public string Scheduler_EmployeesNotAvailable { get; set; }
        public string Scheduler_EmployeesNotQualified { get; set; }
        public string Scheduler_EmployeesAtMaxShifts { get; set; }
        public string Scheduler_EmployeesAtMaxHours { get; set; }
        public string Scheduler_RestPeriodConstraints { get; set; }
        public string Scheduler_CouldNotAssignKeyHoldersFor { get; set; }
        public string Scheduler_EmployeesAtMaxConsecutiveDays { get; set; }
        public string Scheduler_NSActivity { get; set; }
        public string Scheduler_Scheduled { get; set; }
        public string Scheduler_Target { get; set; }
        public string Scheduler_ShareSchedule { get; set; }
        public string Scheduler_Simple { get; set; }
        public string Scheduler_ShowDetail { get; set; }
        public string Scheduler_Selling { get; set; }
        public string Scheduler_GroupByDepartments { get; set; }
        public string Scheduler_SellingHoursTarget { get; set; }
        public string Scheduler_NS { get; set; }
        public string Scheduler_NonsellingHoursTarget { get; set; }
        public string Scheduler_NSHours { get; set; }
        public string Scheduler_SalesTarget { get; set; }
        public string Scheduler_TotalHours { get; set; }
        public string Scheduler_SPHTarget { get; set; }
        public string Scheduler_ScheduledSPH { get; set; }
        public string Scheduler_Total { get; set; }
        public string Scheduler_Hours { get; set; }
        public string Scheduler_WeekTotals { get; set; }
        public string Scheduler_SortByShift { get; set; }
        public string Scheduler_EmployeeSales { get; set; }
        public string Scheduler_ShareGantt { get; set; }
        public string Scheduling_WeekNumber { get; set; }
        public string Scheduling_EmployeeQualifications { get; set; }
        public string Scheduler_PaidBreaks { get; set; }
        public string StoreHours_Reset { get; set; }
        public string StoreHours_Closed { get; set; }
        public string StoreHours_Holiday { get; set; }
        public string Scheduler_ScheduleLocked { get; set; }
        public string Scheduler_UnassignedShifts { get; set; }
        public string Scheduler_ContractedHoursReport { get; set; }
        public string Scheduler_ViewContractAdjustments { get; set; }
        public string Scheduler_ViewVacationAdjustments { get; set; }
        public string Scheduler_MonthlyContractedHours { get; set; }
        public string Scheduler_CurrentContractBalance { get; set; }
        public string Scheduler_MonthlyEarnings { get; set; }
        public string Scheduler_AutoScheduled { get; set; }
        public string Scheduler_RCHoursActual { get; set; }
        public string Scheduler_SellingHoursScheduled { get; set; }
        public string Scheduler_SellingHoursVarianceActual { get; set; }
        public string Scheduler_NonsellingHoursScheduled { get; set; }
        public string Scheduler_TotalHoursScheduled { get; set; }
        public string Scheduler_TotalHoursVarianceToTargetActual { get; set; }
        public string Scheduler_SPHProjected { get; set; }
        public string Scheduler_TPLHProjected { get; set; }
        public string Scheduler_WageCostProjected { get; set; }
        public string Scheduler_WageProjected { get; set; }
        public string Scheduler_WeekNumByDay { get; set; }
        public string Scheduler_WeekNum { get; set; }
        public string Scheduler_IncludeCharts { get; set; }
        public string Scheduler_EMailSubject { get; set; }
        public string Scheduler_InsertActivity { get; set; }
        public string Scheduler_ChangeActivityType { get; set; }
        public string Scheduling_NoQualificationsSet { get; set; }
        /// <summary>
        /// Borrowed is unprefixed and separate from ESS_Borrowed_Store. A property whose key never
        /// arrives stays null, because AddString writes only to properties named in a call.
        /// </summary>
        public string Borrowed { get; set; }
        public string EmployeeManagement_ViewLoanPeriod { get; set; }
        public string EmployeeManagement_BorrowedEmployeeUpdated { get; set; }
        public string Scheduler_Signature { get; set; }
        public string Scheduler_AcceptedBy { get; set; }
        public string Scheduler_PrintActivityReport { get; set; }
        public string Scheduler_Cost { get; set; }
        public string All_Hit { get; set; }
        public string All_Over { get; set; }
        public string All_Under { get; set; }
        public string Scheduler_StartMustBeBeforeEnd { get; set; }
        public string Scheduler_TimeCardOverlapsExistingShift { get; set; }
        public string Scheduler_NotEnoughEmployees { get; set; }
        public string Scheduler_MaxStaffMustBeNonNegativeInteger { get; set; }
        public string Scheduler_MinStaffMustBeNonNegativeInteger { get; set; }
        public string Scheduler_NoRecommendedCoverage { get; set; }
        public string Scheduler_RecommendedCoverageRestriction { get; set; }
        public string Scheduler_TargetsNotSet { get; set; }
        public string Scheduler_SalesTargetsRequired { get; set; }
        public string Scheduler_MissingRecCoverage { get; set; }
        public string Scheduler_ActivityReportWarning { get; set; }
        public string Scheduler_StaffPerformance { get; set; }
        public string Scheduling_EmailNotSentInvalidEmail { get; set; }
        public string Scheduler_SchedulingFilterOn { get; set; }
        public string Scheduling_CannotEditPayRate { get; set; }
        public string Scheduling_ReforeCastOverrideMinMax { get; set; }
        public string Scheduler_NoUnassignedShiftAvailable { get; set; }
        public string Scheduling_UnassignedShift { get; set; }
        public string Scheduling_EmployeesOff { get; set; }
        public string Scheduling_SeeDetails { get; set; }
        public string Scheduler_GenerateScheduleCentral { get; set; }
        public string Scheduler_GenerateScheduleCentralCompleted { get; set; }
        /// <summary>
        /// Scheduler_Disclaimer and Scheduler_Disclaimer2 are separate keys. The trailing digit is
        /// part of the name, so a value sent for one never reaches the other.
        /// </summary>
        public string Scheduler_Disclaimer { get; set; }
        public string Scheduler_Unsubscribe { get; set; }
        public string Scheduler_Disclaimer2 { get; set; }
        public string ProjectedSalesAreLessThanThreshold { get; set; }
        public string ProjectedHoursAreLessThanThreshold { get; set; }
        public string Scheduler_InsertBreaks { get; set; }
        public string Scheduler_NoRecommendedCoverageForInsertBreaks { get; set; }
        public string Scheduler_ActivityStandardsHaveNotBeenSetForInsertBreaks { get; set; }
        public string Scheduler_EnterAnEmployeeNumber { get; set; }
        public string Scheduler_EmployeeUnavailable { get; set; }
        public string Scheduler_ScheduleEdit { get; set; }
        public string Scheduler_ShiftDate { get; set; }
        public string Scheduler_SelectADate { get; set; }
        public string Scheduler_PostedDate { get; set; }
        public string Scheduler_NotPosted { get; set; }
        public string Scheduler_PostedScheduleReport { get; set; }
        public string Scheduler_PostedBy { get; set; }
        public string Scheduler_CentralReforecast { get; set; }
        public string Scheduler_Conditions { get; set; }
        public string Scheduler_PPOH { get; set; }
        public string Scheduler_PreviousReforecast { get; set; }
        public string Scheduler_ProjectedSales { get; set; }
        public string Scheduler_ProjectedSalesVariance { get; set; }
        public string Scheduler_ScheduledPPOH { get; set; }
        public string Scheduler_ReforecastCompleted { get; set; }
        public string Scheduler_CurrentLast13Weeks { get; set; }
        public string Scheduler_MeetsSalesThreshold { get; set; }
        public string Scheduler_InvalidStores { get; set; }
        public string Scheduler_CentralReforecastHasRun { get; set; }
        public string StoreHours_TimeOffNotAllowed { get; set; }
        public string EmployeeManagement_TimeOffRequestsReport { get; set; }
        public string EmployeeManagement_TimeOffRequestsCalendarReport { get; set; }
        public string EmployeeManagement_TimeOffRequestsMonthView { get; set; }
        public string Scheduler_ShowShiftRequests { get; set; }
        public string Scheduler_PeriodLaborTracker { get; set; }
        public string Scheduler_ReforecastHours { get; set; }
        public string Scheduler_DollarVariance { get; set; }
        public string Scheduler_Planned { get; set; }
        public string Scheduler_ActualHours { get; set; }
        public string Scheduler_LaborTrackerReport { get; set; }
        public string Scheduler_CentralReforecastCompletedNotification { get; set; }
        public string Scheduler_PrescheduledSellingExceeded { get; set; }
        public string Scheduler_ExchangeShift { get; set; }
        public string EmployeeManagement_NotEnoughBalanceForRequest { get; set; }
        public string EmployeeManagement_NotEnoughBalanceForRequestDay { get; set; }
        public string Scheduler_AddRemoveHours { get; set; }
        public string Scheduler_RecCoverageSummaryReport { get; set; }
        public string Scheduler_PatternType { get; set; }
        public string Scheduler_AcknowledgmentReport { get; set; }
        public string Scheduler_CantReforecastMoreThan3Weeks { get; set; }
        public string Administration_MaxConsecutiveDays { get; set; }
        public string Scheduling_MeetsHoursThreshold { get; set; }
        public string ScheduleRecapReport { get; set; }
        public string Scheduler_EmployeeTargets { get; set; }
        public string Scheduler_CantCentralReforecastMoreThan13Weeks { get; set; }
        public string Scheduling_FutureSpecificAvailability { get; set; }
        public string Scheduling_NoFutureSpecificAvailability { get; set; }
        public string Scheduler_SpecificWeekAvailability { get; set; }
        public string Scheduler_SpecificWeekSummary { get; set; }
        public string Scheduler_TimeOffRequestDoNotApprove { get; set; }
        public string Scheduler_Prod { get; set; }
        public string Scheduler_NP { get; set; }
        public string Scheduler_SchedulingRules { get; set; }
        public string Scheduling_PostUnassignedShifts { get; set; }
        public string Scheduler_MonthView { get; set; }
        public string Scheduling_Reports { get; set; }
        public string Scheduler_UnableToPost { get; set; }
        public string Scheduler_UnassignedShiftNotPosted { get; set; }
        /// <summary>
        /// SchedulingRules_ is yet another prefix, distinct from Scheduling_ and Scheduler_. These
        /// names are reached only by keys carrying that exact prefix, in any letter case.
        /// </summary>
        public string SchedulingRules_MinShiftLength { get; set; }
        public string SchedulingRules_MaxShiftLength { get; set; }
        public string SchedulingRules_MaxShiftsPerWeek { get; set; }
        public string SchedulingRules_MaxConsecutiveShifts { get; set; }
        public string SchedulingRules_RestPeriodBetweenShifts { get; set; }
        public string SchedulingRules_HoursWorked { get; set; } 
        public string SchedulingRules_PaidBreakMinutes { get; set; }
        public string SchedulingRules_Hours { get; set; }
        public string Scheduling_AlertsAcknowledgementConfirmation { get; set; }
        public string Scheduler_PostingUnassignedBeforeSchedulePost { get; set; }
        public string Scheduling_AvailableCapacity { get; set; }
        public string Scheduler_PeakCoverage { get; set; }
        public string Scheduling_ShiftExchangeReport { get; set; }
        public string Scheduling_TotalHourstoTarget { get; set; }
        public string Scheduling_NonSellingHours { get; set; }
        public string Scheduling_SellingHours { get; set; }
        public string Scheduling_AvailabilityAtPeak { get; set; }
        public string Scheduling_Availability { get; set; }
        public string Scheduling_StoresNotPostingSchedules { get; set; }
        public string Scheduling_PostedSchedule { get; set; }
        public string Scheduling_StoresNotRunningAutoGenerate { get; set; }
        public string Scheduling_AutoGenerate { get; set; }
        public string Scheduling_StoresNotRunningRecommendedCoverage { get; set; }
        public string Scheduling_StoresBelow90PeakCoverage { get; set; }
        public string Scheduler_ExcludeNPActivities { get; set; }
        public string Scheduling_PrintMonthView { get; set; }
        public string Scheduler_ShiftsOverlap { get; set; }
        public string EmployeeManagement_ApprovedBy { get; set; }
        public string Scheduling_AllocateDeptLabour { get; set; }
        public string Scheduling_DeparmentHourTracker { get; set; }
        public string Scheduling_StoreTotalTarget { get; set; }
        public string Scheduling_Dept { get; set; }
        public string Scheduling_NSHours { get; set; }
        public string Scheduling_NS { get; set; }
        public string Scheduling_DepartmentLabourAllocationSaved { get; set; }
        public string Scheduling_AssigningEmployeeDepartments { get; set; }
        public string Scheduling_Position { get; set; }
        public string Scheduling_PrimaryDepartment { get; set; }
        public string Scheduling_SecondaryDepartment { get; set; }
        public string Scheduling_EmployeeDepartmentSaved { get; set; }
        public string Scheduler_TimeOffTracker { get; set; }
        public string Scheduling_VariancesNotValid { get; set; }
        public string Scheduler_GroupDepartment { get; set; }
        public string Scheduling_StoreHasNoDepartments { get; set; }
        public string Scheduler_InvalidDeptAllocation { get; set; }
        public string Scheduling_DoYouWantClearWeek { get; set; }
        public string Scheduling_DoYouWantClearDay { get; set; }
        public string Scheduling_DepartmentAllocationInvalid { get; set; }
        public string Scheduling_Department { get; set; }
        public string Scheduling_ReforecastDepartmentDistributionInvalid { get; set; }
        public string Scheduling_DeptAllocationNotValid { get; set; }
        public string Scheduling_AutoGeneratedSchedule { get; set; }
        public string Scheduling_By { get; set; }
        public string PeopleCount { get; set; }
        public string Scheduling_ActualNonSellingHours { get; set; }
        public string Scheduling_RecommendedCoverageNotInLineWithStoreHours { get; set; }
        public string Scheduling_ThereAreNoAutoGenerateAlerts { get; set; }
        /// <summary>
        /// These two names start with a lowercase s. Because AddString uppercases both sides, a key
        /// written 'Scheduling_SelectQualifications' or 'SCHEDULING_SELECTQUALIFICATIONS' still
        /// lands here, so the casing matters only to code that names the property directly.
        /// </summary>
        public string scheduling_SelectQualifications { get; set; }
        public string scheduling_SelectKeyholders { get; set; }
        public string Scheduling_EmployeesMissingQualifications { get; set; }
        public string Scheduling_EmployeesMissingKeyholder { get; set; }
        public string Scheduling_MinHoursTooHigh { get; set; }
        public string Scheduling_MaxHoursTooLow { get; set; }
        public string Scheduling_TotalEmployeeMinHoursTooHigh { get; set; }
        public string Scheduling_TotalEmployeeMaxHoursTooLow { get; set; }
        public string Scheduling_ExistingSellingActivitiesWillBeRemoved { get; set; }
        public string Scheduling_SellingActivitiesScheduled { get; set; }
        public string SalesLeaderShipReport { get; set; }
        public string Scheduler_NoPermissionToEditQualifications { get; set; }
        public string Scheduling_EmployeeSetup { get; set; }
        public string Scheduler_ApplyForWeek { get; set; }
        public string Scheduler_ApplyAsDefault { get; set; }
        public string Scheduling_ScheduleLockedWithPendingChanges { get; set; }
        public string Scheduler_Grayscale { get; set; }
        public string Scheduling_StoresOverAllowableHours { get; set; }
        public string Scheduling_StoresUnderAllowableHours { get; set; }
        public string Scheduling_ESSEnrollment { get; set; }
        public string Scheduling_ESSEngagement { get; set; }
        public string Scheduler_ConfirmDeleteScheduleTemplate { get; set; }
        public string Scheduler_OverrideOverlappingShifts { get; set; }
        public string RecCovOrNSTargetsRequired { get; set; }
        public string ExistingNonSellingActivitiesWillBeRemoved { get; set; }
        public string Scheduler_TotalCost { get; set; }
        public string Scheduler_PredictiveSchedulingReport { get; set; }
        public string Scheduler_NoOfDays { get; set; }
        public string Scheduling_HomeStoreOnly { get; set; }
        public string Scheduling_PeerSchedule { get; set; }
        public string Scheduling_PrintPeerSchedule { get; set; }
        /// <summary>
        /// QRCode and MainApplicationQRCode are both unprefixed. Equality covers the whole name, so
        /// the key 'QRCode' fills QRCode only and not the longer name that ends with it.
        /// </summary>
        public string QRCode { get; set; }
        public string MainApplicationQRCode { get; set; }
        public string Scheduling_EmployeeEligibilityReport { get; set; }
        public string Scheduling_ShiftEligibilityReport { get; set; }
        /// <summary>
        /// Day0 to Day6 are seven separate properties addressed by the keys Day0 through Day6.
        /// AddString has no indexed form, so each needs its own call, and a key such as 'Day7'
        /// matches nothing and is ignored.
        /// </summary>
        public string Day0 { get; set; }
        public string Day1 { get; set; }
        public string Day2 { get; set; }
        public string Day3 { get; set; }
        public string Day4 { get; set; }
        public string Day5 { get; set; }
        public string Day6 { get; set; }
        public string Scheduler_TAReconciliation { get; set; }
        public string Scheduler_TATimeCard { get; set; }
        public string Scheduler_ClockInOutReport { get; set; }
        public string Scheduler_OutstandingExceptions { get; set; }
        public string Scheduler_EmployeePayReport { get; set; }
        public string Scheduler_DailySummaryReport { get; set; }
        public string Scheduler_PayrollSummaryReport { get; set; }
        public string Scheduler_StorePayrollReport { get; set; }
        public string Scheduler_AverageWeeklyHoursReport { get; set; }
        public string Scheduler_NonProductiveHoursReport { get; set; }
        public string Scheduler_SalariedHoursReport { get; set; }
        public string Scheduler_ContractHours { get; set; }
        public string Scheduler_AddAdjustment { get; set; }
        public string Scheduler_HoursReport { get; set; }
        public string Scheduler_ViewAdjustments { get; set; }
        public string Scheduler_VacationHours { get; set; }
        public string Scheduler_TAExport { get; set; }
        public string Scheduler_Payroll { get; set; }
        public string Scheduler_EnterEmployeeNumber { get; set; }
        public string Scheduler_ShowByDate { get; set; }
        public string Scheduler_OnlyBorrowedEmployees { get; set; }
        public string Scheduling_ShowWeek { get; set; }
        public string Scheduler_OrderByDepartments { get; set; }
        public string HierarchyManagement_StoreCodeNoColon { get; set; }
        public string Scheduler_OutstandingExceptionNumber { get; set; }
        public string Administration_Zone { get; set; }
        public string All_Store { get; set; }
        public string EmployeeManagement_EmployeeNumber { get; set; }
        public string EmployeeManagement_EmployeeName { get; set; }
        /// <summary>
        /// PercentageofTimeCard has a lowercase 'of'. Through case folding, the key
        /// 'PercentageOfTimeCard' matches it as well, since both uppercase to PERCENTAGEOFTIMECARD.
        /// </summary>
        public string UnacknowledgedTimeCards { get; set; }
        public string PercentageofTimeCard { get; set; }
        public string Scheduler_AcceptedBreaks { get; set; }
        public string Scheduler_AcceptedInTime { get; set; }
        public string Scheduler_AcceptedOutTime { get; set; }
        public string Scheduler_Activity { get; set; }
        public string Scheduler_BreaksNotPaid { get; set; }
        public string Scheduler_ClockInTime { get; set; }
        public string Scheduler_ClockOutTime { get; set; }
        public string Scheduler_IN { get; set; }
        public string Scheduler_NonProductiveNotPaid { get; set; }
        public string Scheduler_NonProductivePaid { get; set; }
        public string Scheduler_OT { get; set; }
        public string Scheduler_OUT { get; set; }
        public string Scheduler_Premium { get; set; }
        public string Scheduler_Regular { get; set; }
        public string Scheduler_ScheduledInTime { get; set; }
        public string Scheduler_ScheduledOutTime { get; set; }
        public string Scheduler_Sick { get; set; }
        public string Scheduler_StatHoursWorked { get; set; }
        public string Scheduler_TotalPaid { get; set; }
        public string Scheduler_Vacation { get; set; }
        public string Scheduler_TALockedBy { get; set; }
        public string Scheduler_OnlyExceptions { get; set; }
        public string Scheduler_Of { get; set; }
        public string Scheduler_TAPayPeriodClosed { get; set; }
        public string Scheduler_Accepted { get; set; }
        public string Scheduler_Clock { get; set; }
        public string Scheduler_PaySchedule { get; set; }
        public string Scheduler_PayClock { get; set; }
        public string Scheduler_BreakStart { get; set; }
        public string Scheduler_BreakEnd { get; set; }
        public string EmployeeManagement_Paid { get; set; }
        public string Scheduler_RemoveBreak { get; set; }
        public string Scheduler_PaidAbsent { get; set; }
        public string Scheduler_Absent { get; set; }
        public string EmployeeManagement_PaidHours { get; set; }
        public string Scheduler_ErrorInBreaks { get; set; }
        public string Scheduler_ErrorInAbsentPortion { get; set; }
        public string Scheduler_TAOverlappingShifts { get; set; }
        /// <summary>
        /// TA_ names begin appearing here among the Scheduler_ names. TA_ is matched only by keys
        /// that begin with TA_, so 'TA_CardNumber' and 'ta_cardnumber' both reach this property.
        /// </summary>
        public string TA_CardNumber { get; set; }
        public string Scheduler_InsertBreak { get; set; }
        public string Scheduler_TooManyBreaks { get; set; }
        public string All_Comment { get; set; }
        public string Scheduler_ReallocateActivities { get; set; }
        public string Scheduler_ActivityIsTooShort { get; set; }
        public string Scheduler_EmailText { get; set; }
        public string Scheduler_EmailAddress { get; set; }
        public string Scheduler_StatHolidayHoursReport { get; set; }
        public string Scheduler_BonusCalculationReport { get; set; }
        public string Scheduler_AvgDailyPaidHoursReport { get; set; }
        public string Scheduler_PayrollFormat { get; set; }
        public string Scheduler_AddContractedHoursAdjustment { get; set; }
        public string Scheduler_ErrorInHours { get; set; }
        public string Scheduling_VacationAdjustment { get; set; }
        public string Scheduling_SelectEmployee { get; set; }
        public string Scheduling_AdjustTaken { get; set; }
        public string Scheduling_AdjustEntitlement { get; set; }
        public string Scheduling_VacationEntitlementAvailable { get; set; }
        public string Scheduling_AmountTaken { get; set; }
        public string Scheduling_EffectiveDate { get; set; }
        public string Scheduling_StartDate { get; set; }
        public string Scheduling_ExpiryDate { get; set; }
        public string Scheduling_Entitlement { get; set; }
        public string Scheduling_AdjustedEntitlement { get; set; }
        public string TA_NoScheduleForExport { get; set; }
        public string Scheduler_AdditionalClocks { get; set; }
        public string TA_LMEALComment { get; set; }
        public string TA_SelectActivity { get; set; }
        public string TA_ExportedSuccessfully { get; set; }
        public string TA_NotExported { get; set; }
        public string TA_UnavailableActivity { get; set; }
        public string TA_Not_Auth_TimeCard { get; set; }
        public string Scheduler_OnlyDisputes { get; set; }
        public string Scheduler_DisputesNumber { get; set; }
        public string TA_DisputeNeedsComment { get; set; }
        public string TA_ReconciliationReport { get; set; }
        public string Scheduler_ViewTOILSummary { get; set; }
        public string Scheduler_LeaveTransactionsExport { get; set; }
        public string Scheduler_TOILSummary { get; set; }
        public string Scheduler_TOILBalance { get; set; }
        public string Scheduler_AssignedTOILHigherThanMaxCap { get; set; }
        public string Scheduler_AssignedTOILHigherThanOvertime { get; set; }
        public string Scheduler_AssignedTOILLowerThanZero { get; set; }
        public string Scheduler_TOILBalanceReport { get; set; }
        public string Scheduler_TOILAdjustment { get; set; }
        public string Scheduler_TOIL { get; set; }
        public string Scheduler_ViewTOILAdjustments { get; set; }
        public string Scheduler_AddTOILAdjustment { get; set; }
        public string Scheduler_TOILManagement { get; set; }
        public string Scheduler_UnreadableAssignedTOIL { get; set; }
        public string TA_RawDataExportReport { get; set; }
        public string Scheduler_HoursTaken { get; set; }
        public string Scheduler_AdjustedTOILHigherThanMaxCap { get; set; }
        public string TA_NPActivityType { get; set; }
        public string TA_GracePeriodReport { get; set; }
        public string TA_LeaveBalanceReport { get; set; }
        public string TA_NoBankSelected { get; set; }
        public string TA_SundayHolidayLeaveReport { get; set; }
        public string TA_Exceptions { get; set; }
        public string TA_PaidReconciled { get; set; }
        public string TA_ScheduledHours { get; set; }
        public string Scheduler_Disputes { get; set; }
        public string TA_LastPayPeriod { get; set; }
        public string TA_ReconciledPaidHours { get; set; }
        public string TA_PayPeriod { get; set; }
        public string Scheduler_AbsentStart { get; set; }
        public string Scheduler_AbsentEnd { get; set; }
        public string TA_Clocked { get; set; }
        public string Scheduler_AddBreak { get; set; }
        public string TA_VerifyHours { get; set; }
        public string TA_CannotVerifyPayPeriod { get; set; }
        public string TA_NotAllExceptionsReconciled { get; set; }
        public string TA_PayPeriodNotEnded { get; set; }
        public string TA_ExceptionsForPayPeriod { get; set; }
        public string TA_VerifyHoursReport { get; set; }
        public string TA_VerificationComplete { get; set; }
        public string TA_PayPeriodVerified { get; set; }
        public string TA_Reason_EarlyIn { get; set; }
        public string TA_Reason_LateIn { get; set; }
        public string TA_Reason_EarlyOut { get; set; }
        public string TA_Reason_LateOut { get; set; }
        public string TA_Reason_MissedPunch { get; set; }
        public string TA_Reason_MultipleBreaks { get; set; }
        public string TA_Reason_BreakException { get; set; }
        public string TA_SearchEmployee { get; set; }
        public string TA_PleaseSaveChanges { get; set; }
        public string TA_TimeCard { get; set; }
        public string TA_NoSearchResults { get; set; }
        public string TA_DisputeDialogTitle { get; set; }
        public string TA_Reason_MissingSchedule { get; set; }
        public string TA_ApplyToRestOfShift { get; set; }
        public string TA_StartTimeGreaterThanEndTime { get; set; }
        public string TA_EndTimeLessThanStartTime { get; set; }
        public string TA_PaidHoursReport { get; set; }
        public string TA_NeedToSelectActivity { get; set; }
        public string TA_PunchDetailedReport { get; set; }
        public string TA_PunchExceptionReport { get; set; }
        public string TA_PunchDeviation { get; set; }
        public string TA_SundayWorkingReport { get; set; }
        public string TA_NonProdHoursTransactionReport { get; set; }
        public string TA_PredefinedReports { get; set; }
        public string Scheduler_Contract { get; set; }
        public string TA_ClockReports { get; set; }
        public string TA_TimeReports { get; set; }
        public string TA_ContractReports { get; set; }
        public string TA_LeaveReports { get; set; }
        public string Scheduler_AddVacationAdjustment { get; set; }
        public string TA_NewClockReport { get; set; }
        public string TA_NewTimeReport { get; set; }
        public string TA_NewContractReport { get; set; }
        public string TA_NewLeaveReport { get; set; }
        public string TA_Regular { get; set; }
        public string TA_Premium { get; set; }
        public string TA_StatEntitlement { get; set; }
        public string TA_DailyOvertime { get; set; }
        public string TA_DoubleDailyOvertime { get; set; }
        public string TA_WeeklyOvertime { get; set; }
        public string TA_DoubleWeeklyOvertime { get; set; }
        public string TA_AutoReconciled { get; set; }
        public string TA_ShowTime { get; set; }
        public string TA_StandardColumns { get; set; }
        public string TA_InfoColumns { get; set; }
        public string TA_ClockColumnTypes { get; set; }
        public string TA_TimeColumnTypes { get; set; }
        public string TA_ContractColumnTypes { get; set; }
        public string TA_LeaveColumnTypes { get; set; }
        public string TA_GenerateReport { get; set; }
        public string TA_PayPeriodContaining { get; set; }
        public string TA_ReportNameTaken { get; set; }
        public string TA_MealPenalty { get; set; }
        public string TA_Meal1Waived { get; set; }
        public string TA_Meal2Waived { get; set; }
        public string TA_SplitShiftPremium { get; set; }
        public string TA_UserDefinedReports { get; set; }
        public string TA_BankDrop { get; set; }
        public string TA_MealWaiver { get; set; }
        public string TA_BreakPrevented { get; set; }
        public string TA_Meal1BreakPrevented { get; set; }
        public string TA_Meal2BreakPrevented { get; set; }
        public string TA_TotalHoursByDayExport { get; set; }
        public string TA_AbsencesExport { get; set; }
        public string TA_OnPremisesReport { get; set; }
        public string TA_OnPremises { get; set; }
        public string TA_OnPremisesKeyHolderOnly { get; set; }
        /// <summary>
        /// TAReportRunAt has no underscore after TA, and the key must leave it out as well:
        /// 'TA_ReportRunAt' uppercases to TA_REPORTRUNAT, which differs from TAREPORTRUNAT.
        /// </summary>
        public string TAReportRunAt { get; set; }
        public string TA_NotEnoughPTOHours { get; set; }
        public string TA_Reason_Adjusted { get; set; }
        public string TA_AmountTakenCannotBeNegative { get; set; }
        public string TA_AddComment { get; set; }
        public string TA_EditComment { get; set; }
        public string TA_Adjustments { get; set; }
        public string TA_AddEmployeeTimeCard { get; set; }
        public string TA_ExportPunchFile { get; set; }
        public string TA_ExportNonWorkedTime { get; set; }
        public string TA_WithinGracePeriod { get; set; }
        public string TA_WithinGrace { get; set; }
        public string TA_PercentPaidSchedule { get; set; }
        public string TA_PercentPaidClock { get; set; }
        public string TA_Reconciled { get; set; }
        public string TA_StatHolidayHours { get; set; }
        public string TA_YTDReconciledHoursOverScheduledHours { get; set; }
        public string TA_ClockStatistics { get; set; }
        public string TA_ProjectedStorePaidHours { get; set; }
        public string TA_VerifiedPayPeriod { get; set; }
        public string TA_ProjectedOutstandingExceptions { get; set; }
        public string TA_Absentee { get; set; }
        /// <summary>
        /// Mixed case and extra underscores, as in TA_of_Late_In and TA_Total_Hours_Chg_To_Target,
        /// are compared after uppercasing. Only letter case is forgiven; every underscore must be
        /// present in the key.
        /// </summary>
        public string TA_of_Late_In { get; set; }
        public string TA_Missed_Clock { get; set; }
        public string TA_OH { get; set; }
        public string TA_OT { get; set; }
        public string TA_Absent { get; set; }
        public string TA_Total_Hours_Chg_To_Target { get; set; }
        public string TA_Scheduled_Reconciled_Hours { get; set; }
        public string TA_Stores_Not_Verifying_the_Pay_Period { get; set; }
        public string TA_Stores_with_OT { get; set; }
        public string TA_Hours_of_OT { get; set; }
        public string TA_Stores_with_Outstanding_Exceptions { get; set; }
        public string TA_TotalCountOfStoresWithOutstandingExceptions { get; set; }
        public string TA_TotalCountOfStoresWithOT { get; set; }
        public string TA_TotalCountOfStoresNotVerifyingPayPeriod { get; set; }
        public string TA_SelectRowDetail { get; set; }
        public string TA_ShareToReporting { get; set; }
        public string TA_Reason_ManualTimecard { get; set; }
        public string TA_ValidationIssues { get; set; }
        public string TA_MealPenaltyColumnType { get; set; }
        public string TA_TimeCardOutsideLoanPeriod { get; set; }
        public string TA_Total_Hours_Chg_To_Target_Percent { get; set; }
        public string TA_Reporting { get; set; }
        public string TA_AcceptedStart { get; set; }
        public string TA_AcceptedEnd { get; set; }
        public string TA_PayCode { get; set; }
        public string TA_ByPayCode { get; set; }
        public string TA_LeaveType { get; set; }
        public string TA_TieredOT { get; set; }
        public string TA_StatOT { get; set; }
        public string Scheduler_NewTOILBalance { get; set; }
        public string Scheduler_AssignedTOILHours { get; set; }
        public string TA_NotEnoughAvailablePTOHoursForShift { get; set; }
        public string TA_PayCondition { get; set; }
        public string TA_ExportT1391File { get; set; }
        public string TA_ExportBrinonixStateAbsences { get; set; }
        public string TA_ExportPayrollFile_MoveToPayrollInProcess { get; set; }
        public string TA_ExportPayrollFile_SuccessFul { get; set; }
        public string TA_ExportPayrollFile_Error { get; set; }
        public string TA_ExportLorleraItalyAbsences { get; set; }
        public string StoreAcknowledgementReport { get; set; }
        public string EmployeeAcknowledgementReport { get; set; }
        public string TA_StoreTimecardReport { get; set; }
        public string TA_TimecardAcknowledgementReport { get; set; }
        /// <summary>
        /// Start of the Reporting_ names. Like every group, they are set one key per call, and each
        /// call costs a full pass over all public properties, because AddString rebuilds the
        /// property array and keeps scanning after a match.
        /// </summary>
        public string Reporting_YTD { get; set; }
        public string Reporting_WTD { get; set; }
        public string Reporting_EventID { get; set; }
        public string Reporting_MonthToDate { get; set; }
        public string Reporting_SelectPaperSize { get; set; }
        public string Reporting_Landscape { get; set; }
        public string Reporting_Filter { get; set; }
        public string Reporting_EmployeePerformance { get; set; }
        public string Reporting_ActualHours { get; set; }
        public string Reporting_PrivateReports { get; set; }
        public string Reporting_PublicReports { get; set; }
        public string Reporting_PublishedReports { get; set; }
        public string Reporting_ScheduledReports { get; set; }
        public string Reporting_NewReportMenu { get; set; }
        public string Reporting_NewEmployeeReport { get; set; }
        public string Reporting_NewStandardReport { get; set; }
        public string Reporting_NewPredefinedReport { get; set; }
        public string Reporting_ScatterGraph { get; set; }
        public string Reporting_NewWeatherReport { get; set; }
        public string Reporting_ScheduledReportsMenu { get; set; }
        public string Reporting_ReportGroupsMenu { get; set; }
        public string Reporting_ShowAllReports { get; set; }
        public string Reporting_ReportName { get; set; }
        public string Reporting_ReportTypeColumn { get; set; }
        public string Reporting_Frequency { get; set; }
        public string Reporting_ConfirmDeleteReport { get; set; }
        public string Reporting_DeleteReport { get; set; }
        public string Reporting_Private { get; set; }
        public string Reporting_Public { get; set; }
        public string Reporting_DeleteReportSchedule { get; set; }
        public string Reporting_ReportGroups { get; set; }
        public string Reporting_NewName { get; set; }
        public string Reporting_Name { get; set; }
        public string Reporting_AddReportGroup { get; set; }
        public string Reporting_EditReportGroup { get; set; }
        public string Reporting_AddColumn { get; set; }
        public string Reporting_GetData { get; set; }
        public string Reporting_PrintPreview { get; set; }
        public string Reporting_SaveAs { get; set; }
        public string Reporting_DateRangeMenu { get; set; }
        public string Reporting_DateRangeCompMenu { get; set; }
        public string Reporting_RowDetailMenu { get; set; }
        public string Reporting_AddDetailColumnMenu { get; set; }
        public string Reporting_SqFt { get; set; }
        public string Reporting_CompNonComp { get; set; }
        public string All_Manager { get; set; }
        public string Reporting_WeatherColumnMenu { get; set; }
        public string Reporting_WeatherTemperature { get; set; }
        public string Reporting_WeatherConditions { get; set; }
        public string Reporting_WeatherSeasonalTemperature { get; set; }
        public string Reporting_WeatherSeasonalVariance { get; set; }
        public string Reporting_WeatherPrecipitation { get; set; }
        public string Reporting_GroupByHierarchy { get; set; }
        public string Reporting_CompStoresOnly { get; set; }
        public string Reporting_CompareTimePeriods { get; set; }
        public string Reporting_ShowOnlyDifferenceTableInCompare { get; set; }
        public string Reporting_CommonSubtotals { get; set; }
        public string Reporting_SplitStoreDetails { get; set; }
        public string Reporting_CompSubTotals { get; set; }
        public string Reporting_CompareLocations { get; set; }
        public string Reporting_CompareEvents { get; set; }
        public string Reporting_IncludeClosedStores { get; set; }
        public string Reporting_LocationCode { get; set; }
        public string Reporting_YearToDate { get; set; }
        public string Reporting_Actual { get; set; }
        public string Reporting_Target { get; set; }
        public string Reporting_LastWeek { get; set; }
        public string Reporting_LastYear { get; set; }
        public string Reporting_ChangeToTarget { get; set; }
        public string Reporting_ChangeToPrevious { get; set; }
        public string Reporting_ChangeToLastWeek { get; set; }
        public string Reporting_ChangeToLastYear { get; set; }
        public string Reporting_PercentChangeToTarget { get; set; }
        public string Reporting_PercentChangeToPrevious { get; set; }
        public string Reporting_PercentChangeToLastWeek { get; set; }
        public string Reporting_PercentChangeToLastYear { get; set; }
        public string Reporting_CompanyRank { get; set; }
        public string Reporting_LocationRank { get; set; }
        public string Reporting_Current { get; set; }
        /// <summary>
        /// All_Day is separate from All_Days and Scheduler_Day. Matching is on the whole name, so
        /// the key 'All_Day' does not also set All_Days, even though one name begins with the
        /// other.
        /// </summary>
        public string All_Day { get; set; }
        public string Reporting_Trend { get; set; }
        public string Reporting_LocationsA { get; set; }
        public string Reporting_LocationsB { get; set; }
        public string Reporting_LocationsCompare { get; set; }
        public string Reporting_DatesA { get; set; }
        public string Reporting_DatesB { get; set; }
        public string Reporting_DatesCompare { get; set; }
        public string Reporting_LocationsADatesA { get; set; }
        public string Reporting_LocationsADatesB { get; set; }
        public string Reporting_LocationsACompare { get; set; }
        public string Reporting_LocationsBDatesA { get; set; }
        public string Reporting_LocationsBDatesB { get; set; }
        public string Reporting_LocationsBCompare { get; set; }
        public string Reporting_Summary { get; set; }
        public string Reporting_AddDateRange { get; set; }
        public string All_None { get; set; }
        public string Reporting_GreaterThanOrEqualTo { get; set; }
        public string Reporting_LessThanOrEqualTo { get; set; }
        public string Reporting_Top { get; set; }
        public string Reporting_Bottom { get; set; }
        public string Reporting_AboveAverage { get; set; }
        public string Reporting_BelowAverage { get; set; }
        public string Reporting_SelectCustomPeriod { get; set; }
        public string Reporting_AdjustDateRange { get; set; }
        public string Scheduler_NotFound { get; set; }
        public string Reporting_DuplicateEvent { get; set; }
        public string Reporting_SelectEvent { get; set; }
        public string Reporting_NewReportName { get; set; }
        public string Reporting_DoYouWantToSaveReport { get; set; }
        public string Reporting_TotalEmployeeAcrossStores { get; set; }
        public string Reporting_SuccessPercent { get; set; }
        public string Reporting_SegmentSuccessPercent { get; set; }
        public string Scheduler_Activity_Menu { get; set; }
        public string Reporting_Quartile { get; set; }
        public string HierarchyManagement_StoreNameNoColon { get; set; }
        public string Reporting_QualifyingWeeks { get; set; }
        public string Reporting_StoreRank { get; set; }
        public string Reporting_GroupByJobTitle { get; set; }
        public string Reporting_Scheduling { get; set; }
        public string Reporting_Miscellaneous { get; set; }
        public string Reporting_Performance { get; set; }
        public string Reporting_Traffic { get; set; }
        public string Reporting_Yesterday { get; set; }
        public string Reporting_PTD { get; set; }
        public string Reporting_QTD { get; set; }
        public string Reporting_STD { get; set; }
        public string Reporting_SelectWeek { get; set; }
        public string Reporting_RowDetailStore { get; set; }
        public string Reporting_RowDetailRegion { get; set; }
        public string Reporting_SelectDay { get; set; }
        public string Reporting_SelectYear { get; set; }
        public string Reporting_PreviousPayrollPeriod { get; set; }
        public string Reporting_CurrentPayrollPeriod { get; set; }
        public string Reporting_RowDetail { get; set; }
        public string Reporting_SelectAction { get; set; }
        public string Reporting_SelectFormat { get; set; }
        public string All_Export { get; set; }
        public string All_CSV { get; set; }
        public string Scheduler_CommissionReport { get; set; }
        public string Reporting_AverageWeeklyHoursReport { get; set; }
        /// <summary>
        /// WeatherReport_ is its own prefix. WeatherReport_NoOfDays and Scheduler_NoOfDays share a
        /// suffix but are separate properties, each filled by its own key.
        /// </summary>
        public string WeatherReport_NoOfStores { get; set; }
        public string WeatherReport_NoOfDays { get; set; }
        public string Reporting_ReportNotReady { get; set; }
        public string Reporting_PrivateReportNameTaken { get; set; }
        public string Reporting_RenameReport { get; set; }
        public string Reporting_ReportScheduleNameRequired { get; set; }
        public string Reporting_RenameReportSchedule { get; set; }
        public string Reporting_NameRequired { get; set; }
        public string Reporting_PublicReportNameTaken { get; set; }
        public string Reporting_ReportScheduleNameTaken { get; set; }
        public string WeatherReport_StoreDetail { get; set; }
        public string Reporting_13Weeks { get; set; }
        public string All_Market { get; set; }
        public string All_Region { get; set; }
        public string HierarchyManagement_CountryNoColon { get; set; }
        public string All_Count { get; set; }
        public string Administration_Currency { get; set; }
        public string All_RankOn { get; set; }
        public string All_PreviousWeek { get; set; }
        public string Dashboard_ViewCompStoresOnly { get; set; }
        public string Reporting_ErrorInFields { get; set; }
        public string Reporting_SelectReports { get; set; }
        public string Reporting_SelectRecipients { get; set; }
        public string Reporting_FileFormat { get; set; }
        public string Reporting_PaperSize { get; set; }
        public string Reporting_ReportType { get; set; }
        public string Reporting_ReportTypeEmail { get; set; }
        public string Reporting_ReportTypePublished { get; set; }
        public string Reporting_ReportTypeBoth { get; set; }
        public string Reporting_ReportGroup { get; set; }
        public string Reporting_ScheduledTime { get; set; }
        public string Reporting_ScheduledFrequency { get; set; }
        public string Reporting_LastWeekOfPeriod { get; set; }
        public string Reporting_LastWeekOfQuarter { get; set; }
        public string Reporting_LastWeekOfSeason { get; set; }
        public string Reporting_LastWeekOfYear { get; set; }
        public string Reporting_DaysOfWeek { get; set; }
        public string Reporting_Starting { get; set; }
        public string Reporting_FilterByHierarchy { get; set; }
        public string Reporting_FilterbyPeerGroup { get; set; }
        public string Reporting_NoFiltration { get; set; }
        public string Reporting_DateRange { get; set; }
        public string Administration_Users { get; set; }
        public string Reporting_SelectedRecipients { get; set; }
        public string Reporting_AvailableReports { get; set; }
        public string Reporting_SelectedReports { get; set; }
        public string Scheduler_IncludeStores { get; set; }
        public string Scheduler_DetailCosts { get; set; }
        public string Scheduler_DetailTargets { get; set; }
        public string All_Value { get; set; }
        public string Reporting_GroupByLocation { get; set; }
        /// <summary>
        /// Billion, Million and Thousand are plain string properties like the rest. AddString does
        /// no numeric parsing or conversion, so whatever text arrives under these keys is stored
        /// verbatim.
        /// </summary>
        public string Billion { get; set; }
        public string Million { get; set; }
        public string Thousand { get; set; }
        public string Reporting_Multiple { get; set; }
        public string Reporting_UsernameNotFound { get; set; }
        public string Reporting_CustomStoreGroupScheduleError { get; set; }
        public string Reporting_ScheduledDayRequired { get; set; }
        public string Reporting_Weekdays { get; set; }
        public string Reporting_Weekend { get; set; }
        public string Reporting_SelectRecipient { get; set; }
        public string Reporting_AttributeInUse { get; set; }
        public string Reporting_DayOfWeekPerformance { get; set; }
        public string Reporting_IncludeFooter { get; set; }
        public string Reporting_AtLeastOneReport { get; set; }
        public string Reporting_SpecificDate { get; set; }
        public string Reporting_EmployeeCount { get; set; }
        public string Reporting_MustSpecifyTimePeriod { get; set; }
        /// <summary>
        /// Seg is a short unprefixed name, and the lookup is exact apart from case. A key 'Seg'
        /// fills only this property, and keys such as 'Segment' do not match it.
        /// </summary>
        public string Seg { get; set; }
        public string SuccessSegments { get; set; }
        public string Reporting_TotalPaidHours { get; set; }
        public string Reporting_SelectPayPeriod { get; set; }
        public string Reporting_FullTimePeriod { get; set; }
        public string Reporting_Portrait { get; set; }
        public string Reporting_StandardReports { get; set; }
        public string Reporting_CompPercentage { get; set; }
        public string Reporting_CompChange { get; set; }
        public string Reporting_ByDate { get; set; }
        public string Reporting_AvailableHoursTarget { get; set; }
        public string Reporting_ContractedHours { get; set; }
        public string Reporting_ContractUtilization { get; set; }
        public string Reporting_EmployeesOverHoursCount { get; set; }
        public string Reporting_EmployeesOverHoursPercentage { get; set; }
        public string Reporting_EmployeesUnderHoursCount { get; set; }
        public string Reporting_EmployeesUnderHoursPercentage { get; set; }
        public string Reporting_Rolling { get; set; }
        public string Reporting_AvailableHoursPercentTarget { get; set; }
        public string Reporting_TAReports { get; set; }
        public string Reporting_DaysAfterPayPeriodEnds { get; set; }
        public string Reporting_NoDaysAfterPayPeriodSet { get; set; }
        public string Reporting_TimeOfDay { get; set; }
        public string Reporting_AverageUnassignedShifts { get; set; }
        public string Reporting_RecommendedCoveragePercent { get; set; }
        public string Reporting_AutoSchedulePercent { get; set; }
        public string Reporting_SchedulePostedPercent { get; set; }
        public string Reporting_RenameReportWithoutFormat { get; set; }
        public string Reporting_TimeZone { get; set; }
        public string Reporting_NPS { get; set; }
        public string Reporting_GroupBy { get; set; }
        public string Reporting_Above { get; set; }
        public string Reporting_StoreDetails { get; set; }
        /// <summary>
        /// Start of the Administration_ names, followed by TargetManagement_, UserManagement_,
        /// PermissionsManagement_ and ZoneManagement_ names. Administration_Users and
        /// Administration_Users_Menu are separate properties, so the _Menu suffix must appear in
        /// the key to reach the second.
        /// </summary>
        public string Administration_Hierarchy { get; set; }
        public string Administration_MaxConsecutiveHours { get; set; }
        public string Administration_Hierarchy_Menu { get; set; }
        public string Administration_StoreAttributes_Menu { get; set; }
        public string Administration_UserGroups_Menu { get; set; }
        public string Administration_Users_Menu { get; set; }
        public string Administration_StaffGroups_Menu { get; set; }
        public string Administration_Zones_Menu { get; set; }
        public string Administration_ActivityStandards { get; set; }
        public string Administration_ActivityStandardInUse { get; set; }
        public string Administration_StoreHoursImport { get; set; }
        public string Administration_StoreHoursView { get; set; }
        public string Administration_StoreHoursExport { get; set; }
        public string Administration_StoreHours_Menu { get; set; }
        public string Administration_TargetManagementImport { get; set; }
        public string Administration_TargetManagementView { get; set; }
        public string Administration_TargetManagementExport { get; set; }
        public string Administration_TargetManagement_Menu { get; set; }
        public string Administration_CurrencyExchangeRates { get; set; }
        public string Administration_DataIntegrity_Menu { get; set; }
        public string Administration_OpeningAfterClosing { get; set; }
        public string Administration_ClosingAfterBusinessDayStart { get; set; }
        public string Administration_KPIByDay { get; set; }
        public string Administration_KPIsByStore { get; set; }
        public string Administration_KPIsByDayAndStore { get; set; }
        /// <summary>
        /// TargetManagement_Export further down and Administration_TargetManagementExport above use
        /// the same words in different arrangements. They are distinct properties, reached by
        /// distinct keys.
        /// </summary>
        public string TargetManagement_SelectImportType { get; set; }
        public string TargetManagement_SelectSourceFile { get; set; }
        public string TargetManagement_ValidateKPIMapping { get; set; }
        public string TargetManagement_SetApportionmentParameters { get; set; }
        public string TargetManagement_Import { get; set; }
        public string TargetManagement_PreviousYears { get; set; }
        public string TargetManagement_SpecificWeeks { get; set; }
        public string TargetManagement_Custom { get; set; }
        public string TargetManagement_CustomSpecificWeeks { get; set; }
        public string TargetManagement_SamePeriodLY { get; set; }
        public string TargetManagement_SelectHistoryForPattern { get; set; }
        public string TargetManagement_SelectHistoryForPeriodPattern { get; set; }
        public string TargetManagement_CustomDistribution { get; set; }
        public string TargetManagement_NoImportFile { get; set; }
        public string TargetManagement_MinimumWeeksRequired { get; set; }
        public string TargetManagement_TargetDistributionLessThanHundred { get; set; }
        public string TargetManagement_InvalidHeaderForDailyTargets { get; set; }
        public string TargetManagement_InvalidHeaderWhenUsingYearWeek { get; set; }
        public string TargetManagement_NotEnoughColumnsInFile { get; set; }
        public string TargetManagement_InvalidHeaderForWeeklyTargets { get; set; }
        public string TargetManagement_MissingDateColumns { get; set; }
        public string TargetManagement_InvalidDateFromYearWeek { get; set; }
        public string TargetManagement_InvalidDateFromFile { get; set; }
        public string TargetManagement_InvalidStoreCodeInFile { get; set; }
        public string TargetManagement_SourceFile { get; set; }
        public string TargetManagement_TargetsOnClosedWeeks { get; set; }
        public string TargetManagement_TargetsOnClosedCustomDistributionDays { get; set; }
        public string TargetManagement_TargetsOnClosedDays { get; set; }
        public string TargetManagement_DefineDateRange { get; set; }
        public string TargetManagement_SelectLocation { get; set; }
        public string TargetManagement_SetHierarchyLevel { get; set; }
        public string TargetManagement_SelectTargetType { get; set; }
        public string TargetManagement_SelectKPIs { get; set; }
        public string TargetManagement_GenerateFile { get; set; }
        public string Administration_ImportStoreHourIncorrectDayName { get; set; }
        public string Administration_ImportStoreHourWrongContent { get; set; }
        public string Administration_ImportStoreHourWrongFile { get; set; }
        public string Administration_ImportDefaultOrSpecificDateStoreHours { get; set; }
        public string Administration_Import { get; set; }
        public string StoreHoursExport_SelectLocation { get; set; }
        public string StoreHoursExport_DefineDateRange { get; set; }
        public string StoreHoursExport_GenerateFile { get; set; }
        /// <summary>
        /// UserManagement_UserName and UserManagement_UserNameHeader, like UserManagement_FirstName
        /// and UserManagement_FirstNameHeader, are pairs of separate properties. A key for the
        /// shorter name never fills the longer one.
        /// </summary>
        public string UserManagement_UserNameHeader { get; set; }
        public string UserManagement_UserGroupName { get; set; }
        public string UserManagement_FirstNameHeader { get; set; }
        public string UserManagement_LastNameHeader { get; set; }
        public string UserManagement_NewUser { get; set; }
        public string UserManagement_UserName { get; set; }
        public string UserManagement_AllowViewAllCurrencies { get; set; }
        public string UserManagement_CellPhone { get; set; }
        public string UserManagement_EmailAddress { get; set; }
        public string UserManagement_FirstName { get; set; }
        public string UserManagement_HomePhone { get; set; }
        public string UserManagement_IsADUser { get; set; }
        public string UserManagement_IsLockedOut { get; set; }
        public string UserManagement_IsMobile { get; set; }
        public string UserManagement_LastName { get; set; }
        public string UserManagement_Location { get; set; }
        public string UserManagement_MustChangeAtNextLogon { get; set; }
        public string UserManagement_PasswordEmail { get; set; }
        public string UserManagement_PasswordMustContainOneOfTheFollowingSymbols { get; set; }
        public string UserManagement_PasswordNeverExpires { get; set; }
        public string UserManagement_PaswordExpiresOn { get; set; }
        public string UserManagement_UserGroup { get; set; }
        public string UserManagement_WorkPhone { get; set; }
        public string Administration_UserActivityReport { get; set; }
        public string UserManagement_LocationAccessSelection { get; set; }
        public string UserManagement_RandomPassword { get; set; }
        public string Administration_KillMobileSession { get; set; }
        public string Administration_UserNotFound { get; set; }
        public string PermissionsManagement_AddUserGroup { get; set; }
        public string PermissionsManagement_Name { get; set; }
        public string PermissionsManagement_SecurityLevel { get; set; }
        public string PermissionsManagement_SecurityLevelHeader { get; set; }
        public string PermissionsManagement_EmployeeFieldHeader { get; set; }
        public string Administration_Zones { get; set; }
        public string Administration_Overtime { get; set; }
        public string Administration_Shifts { get; set; }
        public string Administration_StatHolidays { get; set; }
        public string Administration_ZonePremiums { get; set; }
        public string Scheduler_TAMenu { get; set; }
        public string HierarchyManagement_OvertimeThresholdForDay { get; set; }
        public string ZoneManagement_Multiplier { get; set; }
        public string HierarchyManagement_OvertimeThresholdForWeek { get; set; }
        public string Administration_MinHoursPerDay { get; set; }
        public string Administration_MaxHoursPerDay { get; set; }
        public string Administration_MaxShiftsPerWeek { get; set; }
        public string Administration_RestPeriod { get; set; }
        public string Administration_HolidayMultiplier { get; set; }
        public string Administration_MinDaysOfEmployment { get; set; }
        public string Administration_DaysWithEarnings { get; set; }
        public string Administration_StatHolidayCalculation { get; set; }
        public string Administration_ZeroContractedHoursPercent { get; set; }
        public string Administration_ContractType { get; set; }
        public string Administration_ReconciliationType { get; set; }
        public string StoreHours_Multiplier { get; set; }
        public string Administration_HolidayMultiplierNoColon { get; set; }
        public string ZoneManagement_EditZoneRules { get; set; }
        public string Administration_VacationCodes { get; set; }
        public string Administration_VacationHoursCode { get; set; }
        public string Administration_VacationDaysCode { get; set; }
        public string Administration_ProvincialCode { get; set; }
        public string TargetManagement_Export { get; set; }
        public string TargetManagement_NoKPISelected { get; set; }
        public string Administration_ViewEdit { get; set; }
        public string TargetManagement_ValidateActivityMapping { get; set; }
        public string TargetManagement_SelectActivities { get; set; }
        public string TargetManagement_SelectStore { get; set; }
        public string UserManagement_UserNameRequired { get; set; }
        public string UserManagement_MinimumPasswordLengthIs { get; set; }
        public string UserManagement_PasswordMustContainDigits { get; set; }
        public string UserManagement_FirstNameRequired { get; set; }
        public string UserManagement_AddUser { get; set; }
        public string UserManagement_CityRequired { get; set; }
        public string UserManagement_AddressRequired { get; set; }
        public string UserManagement_LastNameRequired { get; set; }
        public string UserManagement_ProvinceRequired { get; set; }
        public string UserManagement_PostCodeRequired { get; set; }
        public string UserManagement_HomePhoneRequired { get; set; }
        public string UserManagement_CellPhoneRequired { get; set; }
        public string UserManagement_WorkPhoneRequired { get; set; }
        public string UserManagement_EmailAddressRequired { get; set; }
        public string Administration_SelectDate { get; set; }
        public string Administration_EnterStoreCode { get; set; }
        public string Administration_PayrollFormat { get; set; }
        public string Administration_PayrollCalendar { get; set; }
        public string UserManagement_EMailOrCopyPassword { get; set; }
        public string PermissionsManagement_ConcurrentSession { get; set; }
        public string UserManagement_UserNameTaken { get; set; }
        public string Administration_UnsavedChanges { get; set; }
        public string ZoneManagement_ZoneInUse { get; set; }
        public string Administration_DeleteUserGroup { get; set; }
        public string Administration_StoreAttributesDuplicate { get; set; }
        public string ZoneManagement_TieredOTThreshold { get; set; }
        public string ZoneManagement_StartGreaterThanEnd { get; set; }
        public string Administration_UserGroupExport { get; set; }
        public string HierarchyManagement_MustBeNumber { get; set; }
        public string TargetManagement_InvalidDateFromYearPeriod { get; set; }
        public string TargetManagement_InvalidHeaderWhenUsingYearPeriod { get; set; }
        public string Administration_SelectNonCompDates { get; set; }
        public string ZoneManagement_NameTaken { get; set; }
        public string Administration_ImportStoreHolidays { get; set; }
        public string Administration_OverHours { get; set; }
        public string Administration_PremiumToContract { get; set; }
        public string Administration_StatHolidayToContract { get; set; }
        public string Administration_OverHoursMultiplier { get; set; }
        public string Administration_UseTiered { get; set; }
        public string Administration_OverHoursPaidOut { get; set; }
        public string Administration_TieredOverHours { get; set; }
        public string Administration_UsegroupInUse { get; set; }
        public string TargetManagement_InvalidHeaderWhenUsingYearMonth { get; set; }
        public string TargetManagement_InvalidDateFromYearMonth { get; set; }
        public string Administration_NoNonSellTargets { get; set; }
        public string Administration_OpeningBeforeBusinessStart { get; set; }
        public string TargetManagement_MissingPrefix { get; set; }
        public string Administration_ContractManagement { get; set; }
        public string Administration_EarnedVacation { get; set; }
        public string Administration_EarnedVacationPercentage { get; set; }
        public string ZoneManagement_NameEmpty { get; set; }
        public string Administration_DataIntegrityReport { get; set; }
        public string UserManagement_PasswordCannotContainUserName { get; set; }
        public string All_InvalidUserNameOrPassword { get; set; }
        public string UserManagement_ThePasswordDoesnotMeetHistoryRequirements { get; set; }
        public string Administration_NoOfPeriodsForReconcilation { get; set; }
        public string Administration_Communication { get; set; }
        public string Administration_MessageType { get; set; }
        public string Administration_Subject { get; set; }
        public string ZoneManagement_ESSComponent { get; set; }
        public string ZoneManagement_ESSDisplayComponent { get; set; }
        public string ZoneManagement_Immediately { get; set; }
        public string TargetManagement_Distribution { get; set; }
        public string TargetManagement_TotalDistribution { get; set; }
        public string Administration_ShowPassword { get; set; }
        public string Administration_CannotImportNonSellingHours { get; set; }
        public string Administration_HolidayMultipliers { get; set; }
        public string Administration_PremiumsToOT { get; set; }
        public string Administration_TargetManagementCreate { get; set; }
        public string TargetManagement_SelectDateRange { get; set; }
        public string TargetManagement_SelectHistoricalData { get; set; }
        public string TargetManagement_SelectDateRangeForTargets { get; set; }
        public string TargetManagement_SelectWeeks { get; set; }
        public string TargetManagement_SameWeeksLY { get; set; }
        public string TargetManagement_SelectOne { get; set; }
        public string TargetManagement_WeekSelection { get; set; }
        /// <summary>
        /// TrendPeriod4Weeks, 13Weeks, 26Weeks and 52Weeks are four properties told apart only by
        /// digits, which ToUpper leaves as they are. A key needs the exact number to hit the
        /// matching one.
        /// </summary>
        public string TargetManagement_TrendPeriod4Weeks { get; set; }
        public string TargetManagement_TrendPeriod13Weeks { get; set; }
        public string TargetManagement_TrendPeriod26Weeks { get; set; }
        public string TargetManagement_TrendPeriod52Weeks { get; set; }
        public string TargetManagement_NoWeekSelection { get; set; }
        public string TargetManagement_NoFactorSet { get; set; }
        public string Administration_MissingStores { get; set; }
        public string Administration_TargetManagementCreationComplete { get; set; }
        public string TargetManagement_TargetsBeingCreated { get; set; }
        public string Administration_ZoneEligibilities { get; set; }
        public string Administration_DoubleOvertime { get; set; }
        public string Administration_StartOfShift { get; set; }
        public string Administration_EndOfShift { get; set; }
        public string Administration_MealPenaltyType { get; set; }
        public string Administration_SplitShiftGap { get; set; }
        public string Administration_RestPeriodMultiplier { get; set; }
        public string Administration_SpreadOfHoursLimit { get; set; }
        public string Administration_MealBreakMinutes { get; set; }
        public string UserManagement_SingleSignOn { get; set; }
        public string Administration_EnableIPRestriction { get; set; }
        public string Administration_ConfigureDepartments { get; set; }
        public string Scheduling_DeptAssignment { get; set; }
        public string Administration_Departments { get; set; }
        public string Administration_SelectDepartments { get; set; }
        public string Administration_Activities { get; set; }
        public string Administration_UseBanksForVacationHours { get; set; }
        public string Administration_SevenDayOTType { get; set; }
        public string Administration_ZoneAuditReport { get; set; }
        public string ZoneManagement_NoSectionSelected { get; set; }
        public string Administration_ActivityByDay { get; set; }
        public string Administration_ActivityByStore { get; set; }
        public string Administration_TotalRate { get; set; }
        public string Administration_TotalUnits { get; set; }
        public string Administration_IPAddress { get; set; }
        public string Administration_ClockConfiguration { get; set; }
        public string Administration_IPInvalid { get; set; }
        public string Administration_IPInvalidRange { get; set; }
        public string Administration_IPError { get; set; }
        public string Administration_Support { get; set; }
        /// <summary>
        /// TaskManagement_ names, with HierarchyManagement_ and Administration_ names among them.
        /// TaskManagement_ and the Tasks_ prefix further down are different text, so keys for one
        /// never reach the other.
        /// </summary>
        public string TaskManagement_WorkEffortColumnNameInvalid { get; set; }
        public string TaskManagement_FileHasToHaveEndDate { get; set; }
        public string TaskManagement_FileHasToHaveStartDate { get; set; }
        public string TaskManagement_FileHasToHaveStoreCode { get; set; }
        public string TaskManagement_InvalidColumnsInFile { get; set; }
        public string TaskManagement_InvalidStoreCodeFromFile { get; set; }
        public string TaskManagement_InvalidStartDateFromFile { get; set; }
        public string TaskManagement_InvalidEndDateFromFile { get; set; }
        public string TaskManagement_InvalidWorkEffortFromFile { get; set; }
        public string TaskManagement_InvalidTaskNumber { get; set; }
        public string Administration_HierarchyLocked { get; set; }
        public string HierarchyManagement_LocationName { get; set; }
        public string HierarchyManagement_LocationCode { get; set; }
        public string HierarchyManagement_LocationType { get; set; }
        public string HierarchyManagement_Currency { get; set; }
        public string HierarchyManagement_LocationManager { get; set; }
        public string HierarchyManagement_PhoneNumber { get; set; }
        public string Administration_ExportEstate { get; set; }
        public string Administration_ExportStoreDetails { get; set; }
        public string Administration_GroupBy { get; set; }
        public string HierarchyManagement_LocationNameRequired { get; set; }
        public string HierarchyManagement_LocationCodeRequired { get; set; }
        public string HierarchyManagement_LocationCodeTaken { get; set; }
        public string HierarchyManagement_LocationTypeRequired { get; set; }
        public string HierarchyManagement_StoreNameRequired { get; set; }
        public string HierarchyManagement_StoreCodeRequired { get; set; }
        public string HierarchyManagement_StoreCodeTaken { get; set; }
        public string HierarchyManagement_TimeZoneRequired { get; set; }
        public string HierarchyManagement_OpenDateRequired { get; set; }
        public string HierarchyManagement_AddToHierarchy { get; set; }
        public string Administration_StoreAttributes { get; set; }
        public string Administration_Add_StoreGroup_And_Attribute { get; set; }
        public string Administration_Attributes { get; set; }
        public string Administration_AttributeType { get; set; }
        public string Administration_StoreAttributes_TypeMissing { get; set; }
        public string Administration_ErrorInSellingActivities { get; set; }
        public string Administration_RemoveActivityStandard { get; set; } 
        public string Administration_NameRequired { get; set; }
        public string TaskManagement_TaskCategoryInUse { get; set; }
        public string TaskManagement_DeleteLastCategory { get; set; }
        public string TaskManagement_UnableToDeleteChildrenTask { get; set; }
        public string TaskManagement_EditInstanceOrSeries { get; set; }
        public string TaskManagement_Instance { get; set; }
        public string TaskManagement_Series { get; set; }
        public string TaskManagement_UnableToEditTaskWithoutParent { get; set; }
        public string TaskManagement_RecurringTasksWillBeAddedStartingTomorrow { get; set; }
        public string TaskManagement_UnableToSelectTaskStoreGroupParent { get; set; }
        public string TaskManagement_Projects { get; set; }
        public string TaskManagement_ProjectTitle { get; set; }
        public string TaskManagement_ProjectTitleRequired { get; set; }
        public string TaskManagement_ProjectSetCustom { get; set; }
        public string TaskManagement_ProjectTasks { get; set; }
        public string TaskManagement_NoAvailableProjects { get; set; }
        public string TaskManagement_PublishProject { get; set; }
        public string TaskManagement_UnpublishProject { get; set; }
        public string TaskManagement_PublishSuccess { get; set; }
        public string TaskManagement_UnpublishSuccess { get; set; }
        public string TaskManagement_ProjectNameExists { get; set; }
        public string TaskManagement_ProjectCreateExisting { get; set; }
        public string TaskManagement_ProjectDateShouldBeGreater { get; set; }
        public string Tasks_PastDueAvgPerStore { get; set; }
        public string Tasks_TotalStoresWithPastDue { get; set; }
        public string Tasks_Tracking { get; set; }
        public string Tasks_Planning { get; set; }
        public string Tasks_TotalCountPastDueTasks { get; set; }
        public string Tasks_AllPastDueTasks { get; set; }
        public string Tasks_NumberOfTasksPastDue { get; set; }
        public string Tasks_TotalCountAllOpenTasks { get; set; }
        public string Tasks_AvgStoreWorkEffort { get; set; }
        public string Tasks_NotComplete { get; set; }
        public string Tasks_Categories { get; set; }
        public string Tasks_AvgStoreProjectedWorkEffort { get; set; }
        public string TaskManagement_NoResult { get; set; }
        public string Tasks_PastDueTasks { get; set; }
        public string TaskManagement_Admin { get; set; }
        public string TaskManagement_SingleTask { get; set; }
        public string TaskManagement_ImportTasks { get; set; }
        public string Tasks_TotalProjectedWorkEffort { get; set; }
        public string Tasks_AllOpenTasks { get; set; }
        public string TaskManagement_ManageTasks { get; set; }
        public string Tasks_AddProject { get; set; }
        public string TaskManagement_TaskPhotos { get; set; }
        public string TaskManagement_SelectUnselect { get; set; }
        public string TaskManagement_NoImageSelected { get; set; }
        public string TaskManagement_SharePhotos { get; set; }
        public string TaskManagement_NotInBoard { get; set; }
        public string TaskManagement_PhotoShared { get; set; }
        public string Tasks_PhotoHasBeenEdited { get; set; }
        public string Tasks_ThisPicture { get; set; }
        public string Tasks_PictureWasDeleted { get; set; }
        public string Tasks_StoresWithPastDueTasks { get; set; }
        public string Tasks_Pictures { get; set; }
        public string DataIntegrityManagement_FilterBy { get; set; }
        public string DataIntegrityManagement_NumberOfItems { get; set; }
        /// <summary>
        /// Start of the StoreVisit_ names, with the unprefixed Create, Translate, KPI and
        /// EmployeeStatus among them. Those unprefixed names match only the bare key: 'kpi' fills
        /// KPI and leaves All_KPI untouched.
        /// </summary>
        public string StoreVisit_StoreVisit { get; set; }
        public string StoreVisit_GenerateReport { get; set; }
        public string StoreVisit_ConductStoreVisit { get; set; }
        public string StoreVisit_ViewHistory { get; set; }
        public string StoreVisit_AuditResults { get; set; }
        public string StoreVisit_Reviews { get; set; }
        public string StoreVisit_TranslateAudit { get; set; }
        public string Create { get; set; }
        public string StoreVisit_ReviewPeriod { get; set; }
        public string StoreVisit_FieldLeaderComment { get; set; }
        public string All_On { get; set; }
        public string All_Off { get; set; }
        public string StoreVisit_Displays { get; set; }
        public string StoreVisit_AverageForJobTitle { get; set; }
        public string StoreVisit_BandByJobTitle { get; set; }
        public string StoreVisit_LocationAverage { get; set; }
        public string StoreVisit_CompanyAverage { get; set; }
        public string StoreVisit_EnterReviewPeriod { get; set; }
        public string StoreVisit_NoDisplaySelected { get; set; }
        public string StoreVisit_MustBeNumber { get; set; }
        public string StoreVisit_Mark { get; set; }
        public string StoreVisit_Grade { get; set; }
        public string StoreVisit_TrueFalse { get; set; }
        public string Translate { get; set; }
        public string StoreVisit_NoAvailableReviews { get; set; }
        public string StoreVisit_SelectReview { get; set; }
        public string StoreVisit_SectionComplete { get; set; }
        public string StoreVisit_DefineParameters { get; set; }
        public string StoreVisit_LastPeriod { get; set; }
        public string StoreVisit_LastQuarter { get; set; }
        public string StoreVisit_ManageAuditSection { get; set; }
        public string StoreVisit_AddAuditSection { get; set; }
        public string StoreVisit_EditAuditSection { get; set; }
        public string StoreVisit_AuditSectionEmpty { get; set; }
        public string StoreVisit_ActionPlan { get; set; }
        public string StoreVisit_ActionPlanCategory { get; set; }
        public string StoreVisit_OtherInfluencingKPIs { get; set; }
        public string KPI { get; set; }
        public string StoreVisit_Goal { get; set; }
        public string StoreVisit_ActionItems { get; set; }
        public string StoreVisit_What { get; set; }
        public string StoreVisit_Who { get; set; }
        public string StoreVisit_DueDate { get; set; }
        public string StoreVisit_CreatedDate { get; set; }
        public string StoreVisit_CompletedDate { get; set; }
        public string StoreVisit_OpenStoreVisit { get; set; }
        public string StoreVisit_ViewActionPlan { get; set; }
        public string StoreVisit_High { get; set; }
        public string StoreVisit_Low { get; set; }
        public string StoreVisit_ReportsGeneratedFor { get; set; }
        public string StoreVisit_AllSegments { get; set; }
        public string StoreVisit_PeakSegments { get; set; }
        public string StoreVisit_TopQuartileEmployees { get; set; }
        public string StoreVisit_BottomQuartileEmployees { get; set; }
        public string StoreVisit_StoreTotals { get; set; }
        public string StoreVisit_JobTitle { get; set; }
        public string StoreVisit_AvgShiftPerWeek { get; set; }
        public string StoreVisit_AvgShiftLength { get; set; }
        public string StoreVisit_AvgHoursPerEmployeePerWeek { get; set; }
        public string StoreVisit_PercentOfHours { get; set; }
        public string StoreVisit_PercentOfSales { get; set; }
        public string StoreVisit_HoursPlusMinus { get; set; }
        public string EmployeeStatus { get; set; }
        public string StoreVisit_Tenure { get; set; }
        public string StoreVisit_SameAsAbove { get; set; }
        public string StoreVisit_TenureFirstYear { get; set; }
        public string StoreVisit_TenureSecondYear { get; set; }
        public string StoreVisit_TenuteThirdYear { get; set; }
        public string StoreVisit_TenureOverThree { get; set; }
        public string StoreVisit_MostRecentCompletedTasks { get; set; }
        public string StoreVisit_TaskStatistics { get; set; }
        public string StoreVisit_TaskAudit { get; set; }
        public string StoreVisit_PieSlicePercentOfSegmentsScheduled { get; set; }
        public string StoreVisit_GreenYellowRedSalesPercentToTarget { get; set; }
        public string StoreVisit_PieValueSegmentSuccessPercent { get; set; }
        public string StoreVisit_StoreSuccessPercent { get; set; }
        public string StoreVisit_SalesLeadershipAllSegments { get; set; }
        public string StoreVisit_SalesLeadershipPeakSegments { get; set; }
        public string StoreVisit_AddNewActionPlan { get; set; }
        public string StoreVisit_AddActionPlan { get; set; }
        public string StoreVisit_PreparingReports { get; set; }
        public string StoreVisit_Morning { get; set; }
        public string StoreVisit_Afternoon { get; set; }
        public string StoreVisit_Evening { get; set; }
        /// <summary>
        /// StoreVisit_True and StoreVisit_False hold strings, not booleans. AddString assigns the
        /// incoming text without conversion, so a value such as 'true' is kept as that text.
        /// </summary>
        public string StoreVisit_True { get; set; }
        public string StoreVisit_False { get; set; }
        public string StoreVisit_AuditScoreTotal { get; set; }
        public string StoreVisit_AuditScore { get; set; }
        public string StoreVisit_StoreAudit { get; set; }
        public string StoreVisit_StoreAuditCompanyResults { get; set; }
        public string StoreVisit_SectionNameExists { get; set; }
        public string StoreVisit_ReviewSaved { get; set; }
        public string StoreVisit_AllTime { get; set; }
        public string StoreVisit_DuplicateName { get; set; }
        public string StoreVisit_RegenerateReports { get; set; }
        public string StoreVisit_DuplicateKPISelected { get; set; }
        public string StoreVisit_PercentComplete { get; set; }
        public string StoreVisit_SelectAReport { get; set; }
        public string StoreVisit_CreateFromExisting { get; set; }
        public string StoreVisit_TheReviewHas { get; set; }
        public string StoreVisit_NoOfStoresWithGeneratedReport { get; set; }
        public string StoreVisit_NoOfStoresWithConductedReport { get; set; }
        public string StoreVisit_AreYouSureEdit { get; set; }
        public string StoreVisit_RenameSuccess { get; set; }
        public string StoreVisit_DeleteSuccess { get; set; }
        public string StoreVisit_Strengths { get; set; }
        public string StoreVisit_Opportunities { get; set; }
        public string StoreVisit_Observations { get; set; }
        public string StoreVisit_AreYouSureDelete { get; set; }
        public string StoreVisit_StrengthsOpportunitiesObservations { get; set; }
        public string StoreVisit_HireDate { get; set; }
        public string StoreVisit_AnswerAllQuestion { get; set; }
        public string StoreVisit_StorePictures { get; set; }
        public string StoreVisit_UploadPictures { get; set; }
        public string StoreVisit_UploadPictureFormat { get; set; }
        public string StoreVisit_AvailableForSelfAssessment { get; set; }
        public string StoreVisit_ScheduleReviews { get; set; }
        public string StoreVisit_ReviewRecurrence { get; set; }
        public string StoreVisit_ReviewScheduleSaved { get; set; }
        public string StoreVisit_OpenScheduledVisit { get; set; }
        public string StoreVisit_CompletedVisits { get; set; }
        public string StoreVisit_YTDScheduledVisits { get; set; }
        public string StoreVisit_CurrentAudit { get; set; }
        public string StoreVisit_LastAudit { get; set; }
        public string StoreVisit_ActionPlanProgress { get; set; }
        public string StoreVisit_CreateTask { get; set; }
        public string StoreVisit_EditScheduleReview { get; set; }
        public string StoreVisit_SelfAssessment { get; set; }
        public string StoreVisit_DeleteScheduledReviews { get; set; }
        public string StoreVisit_MarkAllNA { get; set; }
        public string StoreVisit_SectionNA { get; set; }
        public string StoreVisit_SectionName { get; set; }
        public string StoreVisit_ReviewName { get; set; }
        public string StoreVisit_ReportNotGenerated { get; set; }
        public string StoreVisit_YTDAudit { get; set; }
        public string StoreVisit_IncludeStoreTrend { get; set; }
        public string StoreVisit_IncludeCategoryDetails { get; set; }
        public string StoreVisit_ViewStoreVisit { get; set; }
        public string StoreVisit_ByLineItems { get; set; }
        public string StoreVisit_ByCategory { get; set; }
        public string StoreVisit_Overall { get; set; }
        public string StoreVisit_CompletedStoreVisits { get; set; }
        public string StoreVisit_CompletedActionPlans { get; set; }
        public string StoreVisit_ManagersComment { get; set; }
        public string StoreVisit_DMComment { get; set; }
        public string StoreVisit_ActionPlanLastOccurence { get; set; }
        public string StoreVisit_OperationPerformance { get; set; }
        public string StoreVisit_AllSections { get; set; }
        /// <summary>
        /// Start of the Communication_ names. Communication_SelectUsersToReceive and
        /// Communication_SelectUsersToRecieve are two separate properties whose names differ in
        /// letter order and not only in case, so each is filled only by a key spelled the same way
        /// as its own name.
        /// </summary>
        public string Communication_CategoryEmpty { get; set; }
        public string Communication_SubCategoryEmpty { get; set; }
        public string Communication_CategorySaved { get; set; }
        public string Communication_SubCategorySaved { get; set; }
        public string Communication_AddCategory { get; set; }
        public string Communication_Category_Icon { get; set; }
        public string Communication_StoreNotInZone { get; set; }
        public string Communication_SelectUserGroups { get; set; }
        public string Communication_EditCategory { get; set; }
        public string Communication_EditSubCategory { get; set; }
        public string Communication_DeleteLastCategory { get; set; }
        public string Communication_DeleteCategorySuccessful { get; set; }
        public string Communication_DeleteSubCategorySuccessful { get; set; }
        public string Communication_CategoryInUse { get; set; }
        public string Communication_SubmittedDocuments { get; set; }
        public string Communication_PendingDocuments { get; set; }
        public string Communication_ApprovedDocuments { get; set; }
        public string Communication_RejectedDocuments { get; set; }
        public string Communication_ViewEditDocuments { get; set; }
        public string Communication_ViewEdit { get; set; }
        public string Communication_Add_Icon_Picture { get; set; }
        public string Communication_Survey_Type_needed { get; set; }
        public string Communication_ManageDocuments { get; set; }
        public string Communication_Select_Icon { get; set; }
        public string Communication_NewDocument { get; set; }
        public string Communication_ApproveDocuments { get; set; }
        public string Communication_PublishDocument { get; set; }
        public string Communication_Draft { get; set; }
        public string Communication_PhotoRequired { get; set; }
        public string Communication_Submitted { get; set; }
        public string Communication_Document { get; set; }
        public string Communication_SubmittedDate { get; set; }
        public string Communication_ApprovedDate { get; set; }
        public string Communication_DocumentName { get; set; }
        public string Communication_DateSubmitted { get; set; }
        public string Communication_DateRejected { get; set; }
        public string Communication_DateApproved { get; set; }
        public string Communication_Approver { get; set; }
        public string Communication_StoreSurveyDeleted { get; set; }
        public string Communication_SubmitDocument { get; set; }
        public string Communication_SelectApprover { get; set; }
        public string Communication_CommunicationCategory { get; set; }
        public string Communication_Critical { get; set; }
        public string Communication_NameMustBeEntered { get; set; }
        public string Communication_AddUpdateLogo { get; set; }
        public string Communication_DocumentEditor { get; set; }
        public string Communication_Submit { get; set; }
        public string Communication_DocumentDescriptionIsRequired { get; set; }
        public string Communication_DocumentCategoryIsRequired { get; set; }
        public string Communication_PublishedDocument { get; set; }
        public string Communication_AttachDocument { get; set; }
        public string Communication_NoDocumentsAvailable { get; set; }
        public string Communication_SelectDocument { get; set; }
        public string Communication_Page { get; set; }
        public string Communication_ApproverRequired { get; set; }
        public string Communication_CriticalDocument { get; set; }
        public string Communication_Reject { get; set; }
        public string Communication_RejectDocument { get; set; }
        public string Communication_DocumentSubmittedForApproval { get; set; }
        public string Communication_DocumentHasBeenApproved { get; set; }
        public string Communication_DocumentHasBeenRejected { get; set; }
        public string Communication_UploadFile { get; set; }
        public string Communication_AddComments { get; set; }
        public string Communication_StartDateCannotBePast { get; set; }
        public string Communication_Open_Store_Forms { get; set; }
        public string Communication_EndDateCannotBePast { get; set; }
        public string Communication_LastModified { get; set; }
        public string Communication_ModifiedBy { get; set; }
        public string Communication_ViewComments { get; set; }
        public string Communication_LastModifiedDate { get; set; }
        public string Communication_DocumentSaved { get; set; }
        public string Communication_DeleteApproved { get; set; }
        public string Communication_NewForm { get; set; }
        public string Communication_EmployeeSelfSurvey { get; set; }
        public string Communication_EmployeeSurveyName { get; set; }
        public string Communication_SetupEmployeeSelfSurvey { get; set; }
        public string Communication_ManageSurveys { get; set; }
        public string Communication_ViewEditForms { get; set; }
        public string Communication_FormResponses { get; set; }
        public string Communication_EmployeeSelfSurveyName { get; set; }
        public string Communication_SelectUsersToReceive { get; set; }
        public string Communication_EmployeeForms { get; set; }
        public string Communication_AtleastOneQuestion { get; set; }
        public string Communication_FormName { get; set; }
        public string Communication_UnableToDeleteForm { get; set; }
        public string Communication_DeleteSuccess { get; set; }
        public string Communication_HideQuestions { get; set; }
        public string Communication_FormQuestions { get; set; }
        public string Communication_Responses { get; set; }
        public string Communication_FormSavedSuccess { get; set; }
        public string Communication_ManageESSCommunication { get; set; }
        public string Communication_ReplaceAttachment { get; set; }
        public string Communication_CurrentDocument { get; set; }
        public string Communication_Track { get; set; }
        public string Communication_TrackingNotEnabled { get; set; }
        public string Communication_DocumentAcknowledgement { get; set; }
        public string Communication_KeyTags { get; set; }
        public string Communication_SearchResultsFor { get; set; }
        public string Communication_SearchPlaceHolder { get; set; }
        public string Communication_AddNewCategory { get; set; }
        public string Communication_AddSubCategory { get; set; }
        public string Communication_Library { get; set; }
        public string Communication_NewDocuments { get; set; }
        public string Communication_SurveyReport { get; set; }
        public string Communication_New_Survey { get; set; }
        public string Communication_EmployeeSurvey { get; set; }
        public string Communication_SelectEmployeeStatus { get; set; }
        public string Communication_SelectJobTitle { get; set; }
        public string Communication_SurveySavedSuccess { get; set; }
        /// <summary>
        /// LikelyUnlikely is unprefixed and separate from All_Likely and All_Unlikely further down.
        /// A call with this key sets only this property.
        /// </summary>
        public string LikelyUnlikely { get; set; }
        public string Communication_SetupEmployeeSurvey { get; set; }
        public string Communication_JobTitleRequired { get; set; }
        public string Communication_EmployeeStatusRequired { get; set; }
        public string Communication_SurveyDeleteSuccess { get; set; }
        public string Communication_DeleteConfirm { get; set; }
        public string Communication_NoEmployeeSurvey { get; set; }
        public string Communication_SurveyName { get; set; }
        public string Communication_SurveyDetails { get; set; }
        public string Communication_SurveySummary { get; set; }
        public string Communication_TrackedOnly { get; set; }
        public string Communication_StoreAndLocationSurveys { get; set; }
        public string Communication_CreateStoreLocationSurvey { get; set; }
        public string Communication_EmployeeSurveys { get; set; }
        public string Communication_FormsSurveys { get; set; }
        public string Communication_CreateEmployeeSurvey { get; set; }
        public string Communication_NewFormShort { get; set; }
        public string Communication_NewSurveyShort { get; set; }
        public string Communication_SurveyDetailsReport { get; set; }
        public string Communication_SurveySummaryReport { get; set; }
        public string Communication_CreateFromExisting { get; set; }
        public string Communication_SetupStoreLocationSurvey { get; set; }
        public string Communication_StoreLocationSurveyName { get; set; }
        public string Communication_StoreLocationSurvey { get; set; }
        public string Communication_SelectUsersToRecieve { get; set; }
        public string Communication_StoreForms { get; set; }
        public string Communication_CompleteForm { get; set; }
        public string Communication_StoreFormQuestions { get; set; }
        public string Communication_StoreFormsName { get; set; }
        public string Communication_StoreFormDeleted { get; set; }
        public string Communication_NoStoreForms { get; set; }
        public string Communication_AreYouSureDeleteTask { get; set; }
        public string Communication_NoStoreFormsAvailable { get; set; }
        public string Communication_CategoryAssignToESS { get; set; }
        public string Communication_NotSharedDocumentInESS { get; set; }


        /// <summary>
        /// Start of the ESS_ names, with Login_, Scheduling_ and a few unprefixed names mixed in,
        /// running down to AddString. Many suffixes here repeat ones under All_ or Scheduler_, such
        /// as ESS_OK beside All_OK and ESS_Clock beside Scheduler_Clock; each pair is two
        /// properties, and filling one leaves the other unchanged.
        /// </summary>
        public string ESS_Schedule { get; set; }

        public string ESS_TimeOffRequests { get; set; }

        public string ESS_TimeCards { get; set; }

        public string ESS_Logout { get; set; }

        public string ESS_Date { get; set; }

        public string ESS_UnknownError { get; set; }

        public string ESS_IN { get; set; }

        public string ESS_OUT { get; set; }

        public string ESS_Clock { get; set; }

        public string ESS_Accepted { get; set; }

        public string ESS_BreakStart { get; set; }

        public string ESS_BreakEnd { get; set; }

        public string ESS_PaidAbsent { get; set; }

        public string ESS_Activity { get; set; }

        public string ESS_Start { get; set; }

        public string ESS_End { get; set; }

        public string ESS_Notes { get; set; }

        public string ESS_ApprovedStart { get; set; }

        public string ESS_ApprovedEnd { get; set; }

        public string ESS_ResponseNotes { get; set; }

        public string ESS_State { get; set; }

        public string ESS_Approved { get; set; }

        public string ESS_Modified { get; set; }

        public string ESS_Denied { get; set; }

        public string ESS_Sent { get; set; }

        public string ESS_Delete { get; set; }

        public string ESS_DeleteTimeOffRequestNumber { get; set; }

        public string ESS_AllDay { get; set; }

        public string ESS_Send { get; set; }

        public string ESS_Cancel { get; set; }

        public string ESS_Create { get; set; }

        public string ESS_TimeStrings { get; set; }

        public string ESS_StartMustBeBeforeEnd { get; set; }

        public string ESS_Store { get; set; }

        public string ESS_OK { get; set; }

        public string ESS_FirstDayOfWeek { get; set; }

        public string ESS_From { get; set; }

        public string ESS_To { get; set; }

        public string ESS_ClockIn { get; set; }

        public string ESS_SoftClock { get; set; }

        public string ESS_ClockHistory { get; set; }

        public string ESS_Balances { get; set; }

        public string ESS_VacationTakenTY { get; set; }

        public string ESS_VacationScheduled { get; set; }

        public string ESS_VacationBalance { get; set; }

        public string ESS_ContractBalance { get; set; }

        public string ESS_ScheduledShift { get; set; }

        public string ESS_NoStoreCode { get; set; }

        public string ESS_Yes { get; set; }

        public string ESS_No { get; set; }

        public string ESS_LogoutConfirmation { get; set; }

        public string ESS_InvalidStoreCode { get; set; }

        public string ESS_ESSHeader { get; set; }

        public string ESS_SoftClockHeader { get; set; }

        public string ESS_IPOutOfRange { get; set; }

        public string ESS_WeekPaidHours { get; set; }

        public string ESS_WeeklyOvertime { get; set; }

        public string Login_PasswordResetNotEnabled { get; set; }

        public string Login_MustEnterUsername { get; set; }

        public string Login_MustEnterUsernamePassword { get; set; }

        public string Login_LoginWithSSO { get; set; }

        public string ESS_Request { get; set; }

        public string ESS_Balance { get; set; }

        public string ESS_ScheduleInOut { get; set; }

        public string ESS_ClockInOut { get; set; }

        public string ESS_AcceptedInOut { get; set; }

        public string ESS_BreakMinutes { get; set; }

        public string ESS_Acknowledge { get; set; }

        public string ESS_HoursSummary { get; set; }

        public string ESS_WeeklyOT { get; set; }

        public string ESS_DailyOT { get; set; }

        public string ESS_Shift { get; set; }

        public string ESS_WillExpire { get; set; }

        public string ESS_TimeCardDialogTitle { get; set; }

        public string ESS_SchedulePostedNotification { get; set; }

        public string ESS_Recap_Report { get; set; }
        public string ESS_Active_Employee { get; set; }
        public string ESS_Number_Of_Enrolled { get; set; }
        public string Scheduling_ESSEnrollmentPercent { get; set; }
        public string ESS_Number_Of_Loggin { get; set; }
        public string Scheduling_ESSEngagementScore { get; set; }
        public string ESS_TimeOffRequestApprovedNotification { get; set; }
        public string ESS_TimeOffRequestNotificationDenied { get; set; }
        public string ESS_TimeOffRequestModifiedNotification { get; set; }
        public string ESS_TimeCardCorrectionRequiredNotification { get; set; }
        public string ESS_NotificationDeletedSuccessfully { get; set; }
        public string ESS_YouHaveCommunicationsToReview { get; set; }
        public string ESS_UnpaidTime { get; set; }
        public string ESS_Bank { get; set; }
        public string ESS_RequestContainsBlackoutDates { get; set; }
        public string ESS_TimeClockPunchConfirmed { get; set; }
        public string ESS_Entitlement { get; set; }
        public string ESS_Taken { get; set; }
        public string ESS_Floater { get; set; }
        public string ESS_SelectDate { get; set; }
        public string ESS_ShiftExchange { get; set; }
        public string ESS_YourShift { get; set; }
        public string ESS_AvailableShift { get; set; }
        public string ESS_CancelShiftExchange { get; set; }
        public string ESS_ShowAvailableShifts { get; set; }
        public string ESS_ShowMyShifts { get; set; }
        public string ESS_ApprovedBy { get; set; }
        public string ESS_ApprovedTime { get; set; }
        public string ESS_New { get; set; }
        public string ESS_YouCannotRequestTimeOffForThatWeek { get; set; }
        public string ESS_AcceptShift { get; set; }
        public string ESS_Accept { get; set; }
        public string ESS_Cancelled { get; set; }
        public string ESS_AlreadyRejectedByManager { get; set; }
        public string ESS_AlreadyApprovedByManager { get; set; }
        public string ESS_AlreadyCancelled { get; set; }
        public string ESS_AlreadyRejectedByRecipient { get; set; }
        public string ESS_DoesNotExist { get; set; }
        public string ESS_AlreadyTakenBySomeoneElse { get; set; }
        public string ESS_HasBeenCancelled { get; set; }
        public string ESS_CannotBeAccepted { get; set; }
        public string ESS_PostShift { get; set; }
        public string Posted { get; set; }
        public string ESS_CannotBePosted { get; set; }
        public string ESS_ShiftHasBeenChanged { get; set; }
        public string ESS_NobodyCanAccept { get; set; }
        public string ESS_AlreadyPosted { get; set; }
        public string ESS_ExchangedShiftDate { get; set; }
        public string ESS_ExchangedEmployee { get; set; }
        public string ESS_ExchangedShift { get; set; }
        public string ESS_DenyShiftExchange { get; set; }
        public string ESS_ApproveShiftExchange { get; set; }
        public string ESS_TheShiftIsTooCloseToTheStartTime { get; set; }
        public string ESS_WillBeLessThanMin { get; set; }
        public string ESS_AlreadyExchanged { get; set; }
        public string ESS_OnlyXExchangesAllowed { get; set; }
        public string ESS_PostShiftQuestion { get; set; }
        public string ESS_ExchangeShift { get; set; }
        public string ESS_ThisShiftCannotBePostedOrExchanged { get; set; }
        public string ESS_ExchangeToThisShift { get; set; }
        public string ESS_ShiftExchangeRequested { get; set; }
        public string ESS_ShiftExchangeDisclaimer { get; set; }
        public string ESS_YouHaveNewAvailableShift { get; set; }
        public string ESS_YouHavePendingShiftExchange { get; set; }
        public string ESS_YourPostedShiftHasBeenApproved { get; set; }
        public string ESS_YourPostedShiftHasBeenDenied { get; set; }
        public string ESS_YourShiftExchangeHasBeenApproved { get; set; }
        public string ESS_YourShiftExchangeHasBeenDenied { get; set; }
        public string ESS_YourShiftExchangeHasBeenRejected { get; set; }
        public string ESS_YourShiftExchangeHasBeenCanceled { get; set; }
        public string ESS_ShiftNoLongerAvailable { get; set; }
        public string ESS_MyPostedShifts { get; set; }
        public string ESS_Availableshifts { get; set; }
        public string ESS_EmployeeNumberMobile { get; set; }
        public string ESS_CostChange { get; set; }
        public string ESS_ThePostedShiftYouAcceptedHasBeenApproved { get; set; }
        public string ESS_ThePostedShiftYouAcceptedHasBeenDenied { get; set; }
        public string ESS_ScheduleAcknowledged { get; set; }
        public string ESS_Change_Profile_Picture { get; set; }
        /// <summary>
        /// ESS_AM and ESS_PM are reached by their full names. A key of 'AM' or 'PM' alone
        /// uppercases to a string equal to no property name, so it is ignored.
        /// </summary>
        public string ESS_AM { get; set; }
        public string ESS_PM { get; set; }
        public string ESS_FullDay { get; set; }
        public string ESS_Performance { get; set; }
        public string ESS_Rankings { get; set; }
        public string ESS_Leaderboard { get; set; }
        public string ESS_Streaks { get; set; }
        public string ESS_LifeTimeSales { get; set; }
        public string ESS_WeeklyPerformance { get; set; }
        public string ESS_Rank { get; set; }
        public string ESS_StoreEmployee { get; set; }
        public string ESS_PercentageToTarget { get; set; }
        public string ESS_LeaderboardCurrentEmployee { get; set; }
        public string ESS_NegativeTOILBalance { get; set; }
        public string ESS_Streak { get; set; }
        public string ESS_ThisShiftIsForUnavailable { get; set; }
        public string ESS_ConsecutiveShiftsAchievingTarget { get; set; }
        public string ESS_TimeOffRequestSent { get; set; }
        public string ESS_ManageAccounts { get; set; }
        public string ESS_YouHaveExistingTimeOffRequests { get; set; }
        public string ESS_CalendarPermissionRequired { get; set; }
        public string ESS_Work { get; set; }
        public string ESS_SaveInCalendar { get; set; }
        public string ESS_UpdateCalendar { get; set; }
        public string AcknowlegeTimeCardMessage { get; set; }
        public string ESS_ShiftsAddedToCalendar { get; set; }
        public string ESS_ShiftsUpdatedInCalendar { get; set; }
        public string ESS_WaiveMealBreak { get; set; }
        public string ESS_WaiveOneOfMealBreaks { get; set; }
        public string ESS_MealBreak1 { get; set; }
        public string ESS_MealBreak2 { get; set; }
        public string ESS_NegativeBalance { get; set; }
        public string ESS_Breaks { get; set; }
        public string ESS_NoClocksToShow { get; set; }
        public string ESS_YoullBeRemindedInMinutes { get; set; }
        public string ESS_YourBreakEndsInMinutes { get; set; }
        public string ESS_YourBreakHasEnded { get; set; }
        public string ESS_LastClockTime { get; set; }
        public string ESS_YouNeedToBeBackIn { get; set; }
        public string ESS_InvalidTime { get; set; }
        public string ESS_ClockBackInAt { get; set; }
        public string ESS_SelectedBreak { get; set; }
        public string ESS_ScheduleLocked { get; set; }
        public string ESS_Forms { get; set; }
        public string ESS_FormResponseSaved { get; set; }
        public string ESS_SurveyResponseSaved { get; set; }
        public string ESS_QuestionNumber { get; set; }
        public string ESS_TakeAPhoto { get; set; }
        public string ESS_FromGallery { get; set; }
        public string ESS_PhotoPermission { get; set; }
        public string ESS_NotEnabled { get; set; }
        public string ESS_ShiftChangeNotification { get; set; }
        public string ESS_TimeOffRequest { get; set; }
        public string ESS_DefaultAvailability { get; set; }
        public string ESS_EffectiveDate { get; set; }
        public string ESS_PendingApproval { get; set; }
        public string ESS_ConfirmStore { get; set; }
        public string ESS_YouCannotRequestAvailabilityChangeForThatWeek { get; set; }
        public string ESS_YouHaveAvailableShifts { get; set; }
        public string ESS_YouHaveAvailableShiftsForWeek { get; set; }
        public string ESS_TotalScheduleHoursForWeek { get; set; }
        public string ESS_NextShift { get; set; }
        public string ESS_NewSurveysAvailable { get; set; }
        public string ESS_NewFormsAvailable { get; set; }
        public string ESS_YouHaveAvailableShiftExchanges { get; set; }
        public string ESS_YouHaveTimeCardsToReview { get; set; }
        public string ESS_RankWithinMyStore { get; set; }
        public string ESS_ShiftExchangeNewActivity { get; set; }
        public string ESS_YouHavePendingRequests { get; set; }
        public string ESS_YouHaveApprovedRequests { get; set; }
        public string ESS_YouHaveDeniedRequests { get; set; }
        public string ESS_YouHaveFormsToReview { get; set; }
        public string ESS_Employee_Profile { get; set; }
        public string ESS_Surveys { get; set; }
        public string All_Unlikely { get; set; }
        public string All_SomewhatUnlikely { get; set; }
        public string All_SomewhatLikely { get; set; }
        public string All_Likely { get; set; }
        public string ESS_SurveyProgressWillBeLost { get; set; }
        public string ESS_EarlyClockIn { get; set; }
        public string ESS_ClockBackIn { get; set; }
        public string ESS_LastClock { get; set; }
        public string ESS_AvailabilityRequestApproved { get; set; }
        public string ESS_AvailabilityRequestDenied { get; set; }
        public string ESS_Pending { get; set; }
        public string ESS_NoShiftScheduled { get; set; }
        public string ESS_SelectDates { get; set; }
        public string ESS_RequestCreatedDate { get; set; }
        public string ESS_RequestInformation { get; set; }
        public string ESS_RequestType { get; set; }
        public string ESS_YouHaveModifiedRequests { get; set; }
        public string ESS_NoFutureShifts { get; set; }
        public string ESS_Borrowed_Store { get; set; }
        public string ESS_LoginWithBiometrics { get; set; }
        public string ESS_EmployeeLogin { get; set; }
        public string ESS_EmployeesEnrolled { get; set; }
        public string ESS_AcknowledgeAll { get; set; }
        public string ESS_HoursPaid { get; set; }
        public string ESS_Acknowledged { get; set; }
        public string ESS_CancelTimeOffRequest { get; set; }

        /// <summary>
        /// Sets the property whose name matches, ignoring case, to the given string
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="value">The string to set</param>
        internal void AddString(string name, string value)
        {
            // Builds the candidate list on every call from typeof(LanguageStrings), not from
            // this.GetType(), so only the public instance properties of this class are considered.
            // Static and non-public members are never matched, nor are properties that exist only
            // on a subclass. The array is not cached, so loading n strings walks the whole
            // property list n times.
            System.Reflection.PropertyInfo[] properties = typeof(LanguageStrings).GetProperties(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

            // Checks every property without stopping at the first match, so if two properties ever
            // had names equal apart from case, both would receive the value. When nothing matches,
            // the loop simply ends and the call returns, leaving all properties as they were.
            foreach (System.Reflection.PropertyInfo property in properties)
            {
                // Uppercases both names and compares them with ordinal ==. For example, key
                // 'all_ok' gives ALL_OK and property All_OK gives ALL_OK, so they match. ToUpper
                // uses the current culture, applied to both sides alike. Whitespace is not
                // trimmed, and a null name throws NullReferenceException on the first iteration,
                // since there are properties to iterate.
                if (property.Name.ToUpper() == name.ToUpper())
                {
                    // Writes through the property setter; the null third argument is the index
                    // list, which non-indexed properties take as null. Every property in the class
                    // is a string, so any string or null value is assigned without conversion, and
                    // a repeated key overwrites the value, so the last call wins. A property of
                    // another type matched by name would make SetValue throw for a string value.
                    property.SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// Declared after AddString, but member position has no bearing on GetProperties, so these
        /// are found like the rest. The DiscussionBoard_ and DiscussionBoards_ prefixes are
        /// different text, and Discussionboard_SelectABoard, with its lowercase b, is still reached
        /// by the key 'DiscussionBoard_SelectABoard' through case folding.
        /// </summary>
        public string DiscussionBoard_Feedback { get; set; }
        public string DiscussionBoard_Celebration { get; set; }
        public string DiscussionBoards_TotalSearchResults { get; set; }
        public string DiscussionBoards_SearchResults { get; set; }
        public string DiscussionBoards_OnlyMyBoards { get; set; }
        public string DiscussionBoards_AllBoards { get; set; }
        public string DiscussionBoards_DiscussionBoardName { get; set; }
        public string DiscussionBoards_SelectBoardMembers { get; set; }
        public string DiscussionBoards_BoardMembers { get; set; }
        public string DiscussionBoards_SelectBoardOwners { get; set; }
        public string DiscussionBoards_BoardOwners { get; set; }
        public string DiscussionBoards_AddResources { get; set; }
        public string DiscussionBoards_Resources { get; set; }
        public string DiscussionBoards_NewBoard { get; set; }
        public string DiscussionBoards_EditBoard { get; set; }
        public string DiscussionBoards_SearchPlaceholder { get; set; }
        public string DiscussionBoards_CategoryType { get; set; }
        public string DiscussionBoards_LocationTypeRequired { get; set; }
        public string DiscussionBoards_MembersRequired { get; set; }
        public string DiscussionBoards_OwnerRequired { get; set; }
        public string DiscussionBoards_Post { get; set; }
        public string DiscussionBoards_PostMessageRequired { get; set; }
        public string DiscussionBoards_AtLeastTwoSurveyAnswers { get; set; }
        public string DiscussionBoards_SelectUserToCelebrate { get; set; }
        public string DiscussionBoard_LocationType { get; set; }
        public string DiscussionBoard_DocumentType { get; set; }
        public string DiscussionBoard_NameRequired { get; set; }
        public string DiscussionBoard_SaveSuccess { get; set; }
        public string DiscussionBoards_AddAnswer { get; set; }
        public string DiscussionBoards_Answer { get; set; }
        public string DiscussionBoards_MustSelectAnswer { get; set; }
        public string DiscussionBoards_NumberOfVotes { get; set; }
        public string DiscussionBoards_MyBoards { get; set; }
        public string DiscussionBoards_DiscussionBoards { get; set; }
        public string DiscussionBoards_EditDiscussionBoard { get; set; }
        public string DiscussionBoards_DeleteDiscussionBoard { get; set; }
        public string DiscussionBoards_DiscussionBoard { get; set; }
        public string DiscussionBoards_Members { get; set; }
        public string DiscussionBoards_Survey { get; set; }
        public string DiscussionBoard_Celebrate { get; set; }
        public string DiscussionBoards_ReplyCannotBeBlank { get; set; }
        public string DiscussionBoards_HasBeenCelebrated { get; set; }
        public string DiscussionBoard_Boards { get; set; }
        public string DiscussionBoard_PostDeletedSuccess { get; set; }
        public string DiscussionBoard_Reply { get; set; }
        public string DiscussionBoard_ReplyDeletedSuccess { get; set; }
        public string DiscussionBoard_WriteNewMessage { get; set; }
        public string DiscussionBoard_GetFeedback { get; set; }
        public string DiscussionBoard_AskQuestion { get; set; }
        public string DiscussionBoards_MaximumFiveSurveyAnswers { get; set; }
        public string DiscussionBoard_ReplyToMessage { get; set; }
        public string DiscussionBoard_ContentCannotBeBlank { get; set; }
        public string DiscussionBoard_QuestionCannotBeBlank { get; set; }
        public string DiscussionBoards_EditingWillRemoveFormatting { get; set; }
        public string Discussionboard_SelectABoard { get; set; }
        public string DiscussionBoards_PinPost { get; set; }
        public string DiscussionBoards_PinnedPost { get; set; }
        public string DiscussionBoards_OneOrMoreAnswersIsEmpty { get; set; }
        public string DiscussionBoard_StoreNotInZone { get; set; }
        public string DiscussionBoards_AdvancedEdit { get; set; }
        public string DiscussionBoards_UsersLiked { get; set; }
        public string DiscussionBoards_UsersInterested { get; set; }
        public string DiscussionBoards_ViewInteractions { get; set; }
        public string DiscussionBoards_PostBeenReported { get; set; }
        public string DiscussionBoards_ViewMore { get; set; }
        public string DiscussionBoards_DeleteMulti { get; set; }
        public string DiscussionBoards_DiscussionBoardGroup { get; set; }
        public string DiscussionBoards_ReplyBeenReported { get; set; }
        public string DiscussionBoards_ReportedPostDeleted { get; set; }
        public string DiscussionBoards_ReportedReplyDeleted { get; set; }
        public string DiscussionBoards_BoardNoLongerExists { get; set; }
        public string DiscussionBoards_RecordVideo { get; set; }
        public string DiscussionBoards_UploadVideo { get; set; }
        public string DiscussionBoards_FailedToUploadVideo { get; set; }
        public string DiscussionBoards_VideoUploading { get; set; }
        public string DiscussionBoards_VideoSizeExceedsMax { get; set; }
        public string DiscussionBoards_DiscussionBoardActivityNotificationHeader { get; set; }
        public string DiscussionBoards_DiscussionBoardActivityNotification { get; set; }
        /// <summary>
        /// Planning_ names. Planning_XAxis and Planning_YAxis are separate from
        /// Dashboard_SelectXAxis and Dashboard_SelectYAxis, and each is reached only by its own
        /// key.
        /// </summary>
        public string Planning_CreateWorksheet { get; set; }
        public string Planning_NewWorksheet { get; set; }
        public string Planning_Create_Attribute { get; set; }
        public string Planning_New_Attribute_Name { get; set; }
        public string Planning_SavedWorksheets { get; set; }
        public string Planning_LabourBanding { get; set; }
        public string Planning_Worksheets { get; set; }
        public string Planning_SelectCurrency { get; set; }
        public string Planning_BandByKPI { get; set; }
        public string Planning_ProductivityKPI { get; set; }
        public string Planning_MinPPOH { get; set; }
        public string Planning_Threshold { get; set; }
        public string Planning_NumberOfBands { get; set; }
        public string Planning_EditKPIs { get; set; }
        public string Planning_GenerateBands { get; set; }
        public string Planning_Attribute { get; set; }
        public string Planning_SelectParentStoreAttributes { get; set; }
        public string Planning_Band { get; set; }
        public string Planning_Standard { get; set; }
        public string Planning_StoreCount { get; set; }
        public string Planning_MinWeekly { get; set; }
        public string Planning_MaxWeekly { get; set; }
        public string Planning_AvgWeekly { get; set; }
        public string Planning_AvgTarget { get; set; }
        public string Planning_AllStoresHaveTargets { get; set; }
        public string Planning_SomeStoresHaveTargets { get; set; }
        public string Planning_NoTargets { get; set; }
        public string Planning_Scatter_Charts { get; set; }
        public string Planning_KPITargetsByWeek { get; set; }
        public string Planning_LastSeason { get; set; }
        public string Planning_PercentageChangeToHours { get; set; }
        public string Planning_RankByKPI { get; set; }
        public string Planning_XAxis { get; set; }
        public string Planning_YAxis { get; set; }
        public string Planning_Unattributed { get; set; }
        public string LandingPage_CountOfStoresToTarget { get; set; }
        public string LandingPage_TeamActivityTimeOffRequest { get; set; }
        public string LandingPage_TeamActivityPostMortemCompletion { get; set; }
        public string LandingPage_TeamActivityCelebration { get; set; }
        public string LandingPage_TeamActivityTaskCompletion { get; set; }
        public string NetPromoterScore { get; set; }
        /// <summary>
        /// FilterDrawerSelectedFilters has no underscore after FilterDrawer, unlike the
        /// FilterDrawer_ names below. A key must use the same form, since
        /// 'FilterDrawer_SelectedFilters' uppercases to a different string and matches nothing.
        /// </summary>
        public string FilterDrawerSelectedFilters { get; set; }
        public string FilterDrawer_Empty { get; set; }
        public string FilterDrawer_NotEmpty { get; set; }
        public string FilterDrawer_Contains { get; set; }
        public string FilterDrawer_ContainsMatchCase { get; set; }
        public string FilterDrawer_DoesNotContain { get; set; }
        public string FilterDrawer_DoesNotContainMatchCase { get; set; }
        public string FilterDrawer_StartsWith { get; set; }
        public string FilterDrawer_StartsWithMatchCase { get; set; }
        public string FilterDrawer_EndsWith { get; set; }
        public string FilterDrawer_EndsWithMatchCase { get; set; }
        public string FilterDrawer_Equal { get; set; }
        public string FilterDrawer_EqualMatchCase { get; set; }
        public string FilterDrawer_NotNull { get; set; }
    }
}
