/*
 * Holds a previous list and a selected list of statistics KPIs. Only the previous list has a
 * public property; the selected list is reachable only inside the class.
 */
using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.Statistics
{
    [Serializable]
    public class StatisticKPICollection
    {
        private List<StatisticsKPI> previous;
        public List<StatisticsKPI> Previous
        {
            get { return this.previous; }
            set { this.previous = value; }
        }

        private List<StatisticsKPI> selected;
        private List<StatisticsKPI> Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        public StatisticKPICollection()
        {
            this.previous = new List<StatisticsKPI>();
            this.selected = new List<StatisticsKPI>();
        }

        /// <summary>
        /// The parameters come as selected then previous, and both references are stored without
        /// copying.
        /// </summary>
        public StatisticKPICollection(List<StatisticsKPI> selected, List<StatisticsKPI> previous)
        {
            this.Selected = selected;
            this.Previous = previous;
        }
    }
}
