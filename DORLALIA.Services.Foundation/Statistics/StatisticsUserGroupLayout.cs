/*
 * Pairs a statistics layout ID with a user group ID and holds the layout itself as a string, for
 * serialization. The class has no access modifier, so it is internal to its assembly.
 */
using System;

namespace DORLALIA.Services.Foundation.Statistics
{
    [Serializable]
    class StatisticsUserGroupLayout
    {

        #region public variables

        private int statisticsLayoutID;
        public int StatisticsLayoutID
        {
            get { return this.statisticsLayoutID; }
            set { this.statisticsLayoutID = value; }
        }

        private int userGroupID;
        public int UserGroupID
        {
            get { return this.userGroupID; }
            set { this.userGroupID = value; }
        }

        private string layout;
        public string Layout
        {
            get { return this.layout; }
            set { this.layout = value; }
        }

        #endregion //public variables


        #region public functions
        /// <summary>
        /// Constructor
        /// </summary>
        public StatisticsUserGroupLayout()
        {
            // Both IDs start at 0 here, where the other statistics types in this namespace start
            // at -1. The layout starts empty rather than null.
            this.statisticsLayoutID = 0;
            this.userGroupID = 0;
            this.layout = String.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statisticsLayoutID">The unique ID of the layout</param>
        /// <param name="userGroupID">The unique ID for the usergroup</param>
        /// <param name="layout">The actual layout as a string</param>
        public StatisticsUserGroupLayout(int statisticsLayoutID, int userGroupID, string layout)
        {
            // Stores the values as given, so a null layout stays null.
            this.statisticsLayoutID = statisticsLayoutID;
            this.userGroupID = userGroupID;
            this.layout = layout;
        }
        #endregion //public functions
    }
}
