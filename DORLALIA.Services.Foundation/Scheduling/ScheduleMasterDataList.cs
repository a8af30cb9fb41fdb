/*
 * Holds constants for schedule locks. Formatting SCHEDULE_LOCK_ID with the delimiter first and
 * then four parts a, b, c and d gives "a_b_c_d".
 */
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.Targets;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.Scheduling
{
    public class ScheduleMasterDataList
    {
        public const string LOCK_ID_DELIMITER = "_";
        public const string SCHEDULE_LOCK_ID = "{1}{0}{2}{0}{3}{0}{4}";
        public const int DEFAULT_LOCK_EXPIRATION_SECONDS = 70;
    }
}
