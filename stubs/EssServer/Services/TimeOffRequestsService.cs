// Stand-in for the company's ESS server: its TimeOffRequests service.
using System.Collections.Generic;

namespace EssServer.Services
{
    public class TimeOffRequestsService : ServiceBase
    {
        public TimeOffRequestsService(EssData data)
            : base(data)
        {
        }

        public List<BlackoutPeriod> GetBlackoutPeriods(ActiveSession session, int storeID)
        {
            return Data.FindStore(storeID)?.BlackoutPeriods ?? new List<BlackoutPeriod>();
        }
    }
}
