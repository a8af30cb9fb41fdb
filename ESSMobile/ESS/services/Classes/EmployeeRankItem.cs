/*
 * Stores ranks for five numbered KPIs, each at store, location and company level, for one labelled
 * period and for the period before it. Each of the thirty ranks is a private int behind a public
 * property that reads and writes it directly, with no checks. The constructor sets every rank to 0
 * and the label to null. Nothing in the class compares or derives values, so any change between
 * periods is left to callers, who read a current property and its Previous twin. An instance can
 * be created empty and filled through the setters in any order.
 */
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
    /// <summary>
    /// Holds one time period's ranks for five KPIs at store, location and company level, alongside
    /// the ranks from the previous period. Every rank starts at 0, so a 0 means no rank has been
    /// set.
    /// </summary>
    public class EmployeeRankItem
    {
        
        /// <summary>
        /// Free text with no format check, and two items with equal labels are not merged or
        /// detected here.
        /// </summary>
        private string timePeriod;
        /// <summary>
        /// Each KPI takes three fields in the fixed order store, location, company, and the same
        /// triple repeats for KPI 2 to 5. A new level or KPI needs a field, a property and a
        /// constructor line to keep the pattern consistent.
        /// </summary>
        private int    kpi1StoreRank;
        private int    kpi1LocationRank;
        private int    kpi1CompanyRank;
                       
        private int    kpi2StoreRank;
        private int    kpi2LocationRank;
        private int    kpi2CompanyRank;
                      
        private int    kpi3StoreRank;
        private int    kpi3LocationRank;
        private int    kpi3CompanyRank;
                       
        private int    kpi4StoreRank;
        private int    kpi4LocationRank;
        private int    kpi4CompanyRank;
                       
        private int    kpi5StoreRank;
        private int    kpi5LocationRank;
        private int    kpi5CompanyRank;

        /// <summary>
        /// The previous block keeps the same KPI and level order as the current block, so
        /// previousKPI3LocationRank pairs with kpi3LocationRank.
        /// </summary>
        private int    previousKPI1StoreRank;
        private int    previousKPI1LocationRank;
        private int    previousKPI1CompanyRank;
                       
        private int    previousKPI2StoreRank;
        private int    previousKPI2LocationRank;
        private int    previousKPI2CompanyRank;
                      
        private int    previousKPI3StoreRank;
        private int    previousKPI3LocationRank;
        private int    previousKPI3CompanyRank;
                       
        private int    previousKPI4StoreRank;
        private int    previousKPI4LocationRank;
        private int    previousKPI4CompanyRank;
                       
        private int    previousKPI5StoreRank;
        private int    previousKPI5LocationRank;
        private int    previousKPI5CompanyRank;

        /// <summary>
        /// Labels which period this row of ranks belongs to; it is null until set.
        /// </summary>
        public string TimePeriod
        {
            get { return this.timePeriod; }
            // Assigning null here returns the label to the same state as a new item.
            set { this.timePeriod = value; }
        }

        /// <summary>
        /// The setter stores any int, including negatives and 0. Nothing ties the value to a pool
        /// size such as EmployeeRanks.StoreCount, so a rank of 12 in a store of 10 is kept as
        /// given.
        /// </summary>
        public int KPI1StoreRank
        {
            get { return this.kpi1StoreRank; }
            set { this.kpi1StoreRank = value; }
        }

        public int KPI1LocationRank
        {
            get { return this.kpi1LocationRank; }
            set { this.kpi1LocationRank = value; }
        }

        /// <summary>
        /// Each level is stored on its own, so no order between the store, location and company
        /// ranks is enforced.
        /// </summary>
        public int KPI1CompanyRank
        {
            get { return this.kpi1CompanyRank; }

            set { this.kpi1CompanyRank = value; }
        }

        /// <summary>
        /// KPI 2 to 5 repeat the KPI 1 pattern exactly, and each property reads and writes only its
        /// own field.
        /// </summary>
        public int KPI2StoreRank
        {
            get { return this.kpi2StoreRank; }

            set { this.kpi2StoreRank = value; }
        }

        public int KPI2LocationRank
        {
            get { return this.kpi2LocationRank; }

            set { this.kpi2LocationRank = value; }
        }

        public int KPI2CompanyRank
        {
            get { return this.kpi2CompanyRank; }

            set { this.kpi2CompanyRank = value; }
        }

        public int KPI3StoreRank
        {
            get { return this.kpi3StoreRank; }

            set { this.kpi3StoreRank = value; }
        }

        public int KPI3LocationRank
        {
            get { return this.kpi3LocationRank; }

            set { this.kpi3LocationRank = value; }
        }

        public int KPI3CompanyRank
        {
            get { return this.kpi3CompanyRank; }

            set { this.kpi3CompanyRank = value; }
        }

        public int KPI4StoreRank
        {
            get { return this.kpi4StoreRank; }

            set { this.kpi4StoreRank = value; }
        }

        public int KPI4LocationRank
        {
            get { return this.kpi4LocationRank; }

            set { this.kpi4LocationRank = value; }
        }

        public int KPI4CompanyRank
        {
            get { return this.kpi4CompanyRank; }

            set { this.kpi4CompanyRank = value; }
        }

        public int KPI5StoreRank
        {
            get { return this.kpi5StoreRank; }

            set { this.kpi5StoreRank = value; }
        }

        public int KPI5LocationRank
        {
            get { return this.kpi5LocationRank; }

            set { this.kpi5LocationRank = value; }
        }

        public int KPI5CompanyRank
        {
            get { return this.kpi5CompanyRank; }

            set { this.kpi5CompanyRank = value; }
        }
        /// <summary>
        /// The previous-period ranks mirror the current ones field for field, so each current and
        /// previous pair can be compared.
        /// </summary>
        public int PreviousKPI1StoreRank
        {
            // When comparing a pair, check both sides for 0 first. A current rank of 4 against an
            // unset previous 0 gives a difference of 4 (or -4) that reflects no real movement,
            // while 6 against 4 gives a real change of 2 places.
            get { return this.previousKPI1StoreRank; }
            set { this.previousKPI1StoreRank = value; }
        }

        public int PreviousKPI1LocationRank
        {
            get { return this.previousKPI1LocationRank; }
            set { this.previousKPI1LocationRank = value; }
        }

        public int PreviousKPI1CompanyRank
        {
            get { return this.previousKPI1CompanyRank; }

            set { this.previousKPI1CompanyRank = value; }
        }

        public int PreviousKPI2StoreRank
        {
            get { return this.previousKPI2StoreRank; }

            set { this.previousKPI2StoreRank = value; }
        }

        public int PreviousKPI2LocationRank
        {
            get { return this.previousKPI2LocationRank; }

            set { this.previousKPI2LocationRank = value; }
        }

        public int PreviousKPI2CompanyRank
        {
            get { return this.previousKPI2CompanyRank; }

            set { this.previousKPI2CompanyRank = value; }
        }

        public int PreviousKPI3StoreRank
        {
            get { return this.previousKPI3StoreRank; }

            set { this.previousKPI3StoreRank = value; }
        }

        public int PreviousKPI3LocationRank
        {
            get { return this.previousKPI3LocationRank; }

            set { this.previousKPI3LocationRank = value; }
        }

        public int PreviousKPI3CompanyRank
        {
            get { return this.previousKPI3CompanyRank; }

            set { this.previousKPI3CompanyRank = value; }
        }

        public int PreviousKPI4StoreRank
        {
            get { return this.previousKPI4StoreRank; }

            set { this.previousKPI4StoreRank = value; }
        }

        public int PreviousKPI4LocationRank
        {
            get { return this.previousKPI4LocationRank; }

            set { this.previousKPI4LocationRank = value; }
        }

        public int PreviousKPI4CompanyRank
        {
            get { return this.previousKPI4CompanyRank; }

            set { this.previousKPI4CompanyRank = value; }
        }

        public int PreviousKPI5StoreRank
        {
            get { return this.previousKPI5StoreRank; }

            set { this.previousKPI5StoreRank = value; }
        }

        public int PreviousKPI5LocationRank
        {
            get { return this.previousKPI5LocationRank; }

            set { this.previousKPI5LocationRank = value; }
        }

        public int PreviousKPI5CompanyRank
        {
            // This is the last of the thirty rank properties. No property groups the ranks by KPI
            // or level, so code that loops over them must name each one.
            get { return this.previousKPI5CompanyRank; }

            set { this.previousKPI5CompanyRank = value; }
        }
        /// <summary>
        /// Every field is set to its default explicitly. A 0 rank stays distinguishable from a real
        /// rank as long as ranks are 1 or more.
        /// </summary>
        public EmployeeRankItem()
        {
            // Every assignment matches the value C# already gives a field of that type, so these
            // lines add no new state. They list each field in one place, and changing a default
            // means editing the matching line here.
            this.timePeriod = null;
            this.kpi1StoreRank = 0;
            this.kpi1LocationRank = 0;
            this.kpi1CompanyRank = 0;
            this.kpi2StoreRank = 0;
            this.kpi2LocationRank = 0;
            this.kpi2CompanyRank = 0;
            this.kpi3StoreRank = 0;
            this.kpi3LocationRank = 0;
            this.kpi3CompanyRank = 0;
            this.kpi4StoreRank = 0;
            this.kpi4LocationRank = 0;
            this.kpi4CompanyRank = 0;
            this.kpi5StoreRank = 0;
            this.kpi5LocationRank = 0;
            this.kpi5CompanyRank = 0;
            // The previous-period ranks also start at 0, so a new item reads as having no rank in
            // either period until both are set.
            this.previousKPI1StoreRank = 0;
            this.previousKPI1LocationRank = 0;
            this.previousKPI1CompanyRank = 0;
            this.previousKPI2StoreRank = 0;
            this.previousKPI2LocationRank = 0;
            this.previousKPI2CompanyRank = 0;
            this.previousKPI3StoreRank = 0;
            this.previousKPI3LocationRank = 0;
            this.previousKPI3CompanyRank = 0;
            this.previousKPI4StoreRank = 0;
            this.previousKPI4LocationRank = 0;
            this.previousKPI4CompanyRank = 0;
            this.previousKPI5StoreRank = 0;
            this.previousKPI5LocationRank = 0;
            // Any field added to the class needs its own line in this list to keep the
            // explicit-default pattern.
            this.previousKPI5CompanyRank = 0;
        }
    }
}
