/*
 * Keeps two lists of KPI helpers, a selected list and a previous list, as a serializable pair.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.KPIs;

namespace DORLALIA.Services.Foundation.Statistics
{
    [Serializable]
    public class KPIHelperCollection
    {
        private List<KPIHelper> selectedHelper;
        public List<KPIHelper> SelectedHelper
        {
            get { return this.selectedHelper; }
            set { this.selectedHelper = value; }
        }

        private List<KPIHelper> previousHelper;
        public List<KPIHelper> PreviousHelper
        {
            get { return this.previousHelper; }
            set { this.previousHelper = value; }
        }

        #region Constructor
        /// <summary>
        /// Starts both lists empty rather than null.
        /// </summary>
        public KPIHelperCollection()
        {
            this.selectedHelper = new List<KPIHelper>();
            this.previousHelper = new List<KPIHelper>();
        }

        /// <summary>
        /// Keeps the caller's list references without copying them, so later changes to those lists
        /// show here. Null arguments stay null.
        /// </summary>
        public KPIHelperCollection(List<KPIHelper> selectedHelper, List<KPIHelper> previousHelper)
        {
            this.SelectedHelper = selectedHelper;
            this.PreviousHelper = previousHelper;
        }
        #endregion
    }
}
