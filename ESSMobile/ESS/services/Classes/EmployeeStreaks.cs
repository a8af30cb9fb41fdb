/*
 * Carries a streak value and a leaderboard list for each of three numbered KPIs. The values are
 * plain read-write ints that start at 0. The three lists are created once in the constructor and
 * have no setters, so callers fill them with Add rather than replacing them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
    /// <summary>
    /// Holds the current streak value and its leaderboard entries for three KPIs.
    /// </summary>
    public class EmployeeStreaks
    {
        /// <summary>
        /// Starts at 0, so a new object cannot tell a zero streak from one that was never set.
        /// </summary>
        private int                      kpi1StreakValue;
        private int                      kpi2StreakValue;
        private int                      kpi3StreakValue;
	    /// <summary>
	    /// Each KPI has its own list instance, and none is shared between KPIs.
	    /// </summary>
	    private List<EmployeeLeaderboardItem> kpi1StreakLeaderboards;
	    private List<EmployeeLeaderboardItem> kpi2StreakLeaderboards;
	    private List<EmployeeLeaderboardItem> kpi3StreakLeaderboards;
        
        /// <summary>
        /// Any int is accepted, negatives included.
        /// </summary>
        public int KPI1StreakValue 
        { 
            get { return this.kpi1StreakValue; }
            set { this.kpi1StreakValue = value; }
        }

        public int KPI2StreakValue 
        { 
            get { return this.kpi2StreakValue; }
            set { this.kpi2StreakValue = value; }
        }
        public int KPI3StreakValue 
        { 
            get { return this.kpi3StreakValue; }
            set { this.kpi3StreakValue = value; }
        }

        /// <summary>
        /// The leaderboard lists are get-only and are created empty in the constructor, so they are
        /// never null and are filled in place.
        /// </summary>
        public List<EmployeeLeaderboardItem> KPI1StreakLeaderboards 
        { 
            get { return this.kpi1StreakLeaderboards; }
        }

        public List<EmployeeLeaderboardItem> KPI2StreakLeaderboards 
        { 
            get { return this.kpi2StreakLeaderboards; }
        }

        public List<EmployeeLeaderboardItem> KPI3StreakLeaderboards 
        { 
            get { return this.kpi3StreakLeaderboards; }
        }

        public EmployeeStreaks()
        {
            this.kpi1StreakValue         = 0;
            this.kpi2StreakValue         = 0;
            this.kpi3StreakValue         = 0;
		    // The lists are allocated here and never reassigned, so a reference a caller holds
		    // keeps seeing later additions.
		    this.kpi1StreakLeaderboards  = new List<EmployeeLeaderboardItem>();
		    this.kpi2StreakLeaderboards  = new List<EmployeeLeaderboardItem>();
		    this.kpi3StreakLeaderboards  = new List<EmployeeLeaderboardItem>();
        }
    }
}
