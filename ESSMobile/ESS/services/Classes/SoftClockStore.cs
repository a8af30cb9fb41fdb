/*
 * Holds one store's meal penalty settings: whether a penalty applies, its type, a break value and
 * whether a waiver is allowed, keyed by store ID and code and carrying a display name. The
 * constructor starts with the penalty and waiver off and the store unknown.
 */
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
    public class SoftClockStore
    {
        private int               storeID;
        private string            storeCode;
        private bool              mealPenalty;
        private MealPenaltyTypes  mealPenaltyType;
        private double            mealPenaltyBreak;
        private bool              mealWaiver;

        public int StoreID
        {
            get { return this.storeID; }
            set { this.storeID = value; }
        }

        public string StoreCode
        {
            get { return this.storeCode; }
            set { this.storeCode = value; }
        }

        public bool MealPenalty
        {
            get { return this.mealPenalty; }
            set { this.mealPenalty = value; }
        }

        public MealPenaltyTypes MealPenaltyType
        {
            get { return this.mealPenaltyType; }
            set { this.mealPenaltyType = value; }
        }

        public double MealPenaltyBreak
        {
            get { return this.mealPenaltyBreak; }
            set { this.mealPenaltyBreak = value; }
        }

        public bool MealWaiver
        {
            get { return this.mealWaiver; }
            set { this.mealWaiver = value; }
        }
        /// <summary>
        /// Name has no backing field and the constructor does not set it, so it starts null.
        /// </summary>
        public string Name { get; set; }

        public SoftClockStore()
        {
            this.storeID          = -1;
            this.storeCode        = null;
            this.mealPenalty      = false;
            // default(MealPenaltyTypes) is the enum's zero value, whichever member, if any, has
            // that value.
            this.mealPenaltyType  = default(MealPenaltyTypes);
            // The break starts at 30.0 even though the penalty itself starts off.
            this.mealPenaltyBreak = 30.0;
            this.mealWaiver       = false;
        }
    }
}
