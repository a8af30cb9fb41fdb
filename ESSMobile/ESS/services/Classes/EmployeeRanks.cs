/*
 * Collects a list of rank items with counts at store, location and company level and two
 * location-type labels. The constructor gives every instance an empty list, zero counts and null
 * labels. The list can only be read, so callers fill or clear that same list rather than assigning
 * a new one.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
    public class EmployeeRanks
    {
	    private List<EmployeeRankItem> timePeriodRanks;
        private int            storeCount;
        private int            locationCount;
        private int            companyCount;
        private string         bottomLocationType;
        private string         topLocationType;

        /// <summary>
        /// Getter only: the list built in the constructor is the one every caller sees and edits,
        /// so it is never null.
        /// </summary>
        public List<EmployeeRankItem> TimePeriodRanks 
        { 
            get { return this.timePeriodRanks; }
        }

        public int StoreCount
        {
            get { return this.storeCount; }

            set { this.storeCount = value; }
        }

        public int LocationCount
        {
            get { return this.locationCount; }

            set { this.locationCount = value; }
        }

        public int CompanyCount
        {
            get { return this.companyCount; }

            set { this.companyCount = value; }
        }

        public string BottomLocationType
        {
            get { return this.bottomLocationType; }

            set { this.bottomLocationType = value; }
        }

        public string TopLocationType
        {
            get { return this.topLocationType; }

            set { this.topLocationType = value; }
        }

        public EmployeeRanks()
        {
		    this.timePeriodRanks = new List<EmployeeRankItem>();
		    this.storeCount = 0;
            this.locationCount = 0;
            this.companyCount = 0;
            this.bottomLocationType = null;
            this.topLocationType = null;
        }
    }
}
