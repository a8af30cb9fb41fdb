/*
 * One employee's row on a KPI ranking: store and employee identifiers, the current and previous
 * company rank, and the ranked KPI value.
 */
using System;

namespace ESS.services.Classes
{
    /// <summary>
    /// An employee's place on a leaderboard.
    /// </summary>
    public class EmployeeLeaderboardItem
    {
        public string EmployeeNumber { get; set; }
        public int StoreID { get; set; }
        public int FileID { get; set; }
        public string StoreEmployee { get; set; }
        public double CompanyRank { get; set; }
        public double PreviousCompanyRank { get; set; }
        public double KPIValue { get; set; }
    }
}
