/*
 * Holds five ranking lists, one for each KPI number from 1 to 5, each a list of employee rows.
 * Nothing initialises them, so each stays null until set.
 */
using System;
using System.Collections.Generic;

namespace ESS.services.Classes
{
    /// <summary>
    /// The company leaderboard of each ranked KPI.
    /// </summary>
    public class EmployeeLeaderboards
    {
        public List<EmployeeLeaderboardItem> KPI1Leaderboards { get; set; }
        public List<EmployeeLeaderboardItem> KPI2Leaderboards { get; set; }
        public List<EmployeeLeaderboardItem> KPI3Leaderboards { get; set; }
        public List<EmployeeLeaderboardItem> KPI4Leaderboards { get; set; }
        public List<EmployeeLeaderboardItem> KPI5Leaderboards { get; set; }
    }
}
