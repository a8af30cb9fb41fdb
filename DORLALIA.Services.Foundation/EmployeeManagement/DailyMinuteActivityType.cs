using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Categories of a day's minutes. ZeroContract is compared with DailyMinutes.ActivityType (a
    /// work type: no work); Regular and Overtime are the activity type IDs compared with
    /// DailyMinutes.ActivityTypeID.
    /// </summary>
    public static class DailyMinuteActivityType
    {
        public const ActivityWorkTypes ZeroContract = ActivityWorkTypes.None;
        public const int Regular = 1;
        public const int Overtime = 2;
    }
}
