using System;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Exported as a TypeScript interface. Holds the eligibility flags for a status and the number
    /// of hours each kind of leave day is worth.
    /// </summary>
    [TypeScriptInterface]
    public class EmployeeStatus : Object
    {
		#region Constructors
        public EmployeeStatus()
			: base()
		{
            // The status ID defaults to 1, not -1. A byte cannot hold -1, so a new status already
            // carries a real-looking ID.
            this.employeeStatusID = 1;
            this.name = null;
            this.description = null;
            this.applyPremiums = false;
            this.statEligible = false;
			this.toilEligible = false;
            
            // All day-length values start at 0. Any conversion from days to hours through these
            // values gives zero until they are set; for example, 2 vacation days at a VacationDay
            // of 7.5 gives 15 hours.
            this.vacationDay = 0;
            this.sickDay = 0;
            this.floaterDay = 0;
            this.bereavementDay = 0;
            this.timeOffInLieuDay = 0;
            this.extraBank1Day = 0;
            this.extraBank2Day = 0;
            this.extraBank3Day = 0;
            this.extraBank4Day = 0;
            this.extraBank5Day = 0;
            this.extraBank6Day = 0;
            this.extraBank7Day = 0;
            this.extraBank8Day = 0;
            this.extraBank9Day = 0;
            this.extraBank10Day = 0;
            this.halfDay = 0;
            this.autoReconcile = false;
            this.lmealEligible = false;
            this.otEligible = false;
        }
        #endregion //Constructors

        #region Properties
		/// <summary>
		/// EmployeeStatusID is a byte, so only 256 distinct values (0 to 255) can be used as IDs.
		/// </summary>
		private byte employeeStatusID;
		private string name;
        private string description;
        private bool applyPremiums;
        private bool statEligible;
		private bool toilEligible;
		private double vacationDay;
        private double sickDay;
        private double floaterDay;
        private double bereavementDay;
        private bool autoReconcile;       
        private double timeOffInLieuDay;
        /// <summary>
        /// The ten extra banks are fixed, numbered slots. Adding one more means adding a field, a
        /// property and a constructor default, and it also changes the exported interface.
        /// </summary>
        private double extraBank1Day;
        private double extraBank2Day;
        private double extraBank3Day;
        private double extraBank4Day;
        private double extraBank5Day;
        private double extraBank6Day;
        private double extraBank7Day;
        private double extraBank8Day;
        private double extraBank9Day;
        private double extraBank10Day;
        private double halfDay;
        private bool lmealEligible;
        private bool otEligible;

        /// <summary>
        /// Gets or Sets the EmployeeStatusID property
        /// </summary>
        public byte EmployeeStatusID
		{
			get
            {
                return this.employeeStatusID;
            }
            set
            {
                this.employeeStatusID = value;
            }
		}

        /// <summary>
        /// Gets or Sets the Name property
        /// </summary>
        public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}


        /// <summary>
        /// Gets or Sets the Description property
        /// </summary>
        public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

        /// <summary>
        /// Gets or Sets the value for applying premiums.
        /// </summary>
        public bool ApplyPremiums
        {
            get
            {
                return this.applyPremiums;
            }
            set
            {
                this.applyPremiums = value;
            }
        }


        /// <summary>
        /// Gets or Sets whether or not the employee will be eligible for statutory holidays..
        /// </summary>
        public bool StatEligible
		{
			get
			{
				return this.statEligible;
			}
			set
			{
				this.statEligible = value;
			}
        }

        /// <summary>
        /// Gets or Sets whether or not the employee will be eligible for TOIL.
        /// </summary>
        public bool TOILEligible
        {
            get
            {
                return this.toilEligible;
            }
            set
            {
                this.toilEligible = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in a vacation day.
        /// </summary>
        public double VacationDay
        {
            get
            {
                return this.vacationDay;
            }
            set
            {
                this.vacationDay = value;
            }
        }

        /// <summary>
        /// Gets or sets hours in a sick leave day.
        /// </summary>
        public double SickDay
        {
            get
            {
                return this.sickDay;
            }
            set
            {
                this.sickDay = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in floater day.
        /// </summary>
        public double FloaterDay
        {
            get
            {
                return this.floaterDay;
            }
            set
            {
                this.floaterDay = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in bereavement day.
        /// </summary>
        public double BereavementDay
        {
            get
            {
                return this.bereavementDay;
            }
            set
            {
                this.bereavementDay = value;
            }
        }

        /// <summary>
        /// Gets or Sets the ability to automatically approve time off requests if within an available balance.
        /// </summary>
        public bool AutoReconcile
        {
            get
            {
                return this.autoReconcile;
            }
            set
            {
                this.autoReconcile = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours of time off in lieu.
        /// </summary>
        public double TimeOffInLieuDay
        {
            get
            {
                return this.timeOffInLieuDay;
            }
            set
            {
                this.timeOffInLieuDay = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 1 day
        /// </summary>
        public double ExtraBank1Day
        {
            get
            {
                return this.extraBank1Day;
            }
            set
            {
                this.extraBank1Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 2 day
        /// </summary>
        public double ExtraBank2Day
        {
            get
            {
                return this.extraBank2Day;
            }
            set
            {
                this.extraBank2Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 3 day
        /// </summary>
        public double ExtraBank3Day
        {
            get
            {
                return this.extraBank3Day;
            }
            set
            {
                this.extraBank3Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 4 day
        /// </summary>
        public double ExtraBank4Day
        {
            get
            {
                return this.extraBank4Day;
            }
            set
            {
                this.extraBank4Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 5 day
        /// </summary>
        public double ExtraBank5Day
        {
            get
            {
                return this.extraBank5Day;
            }
            set
            {
                this.extraBank5Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 6 day
        /// </summary>
        public double ExtraBank6Day
        {
            get
            {
                return this.extraBank6Day;
            }
            set
            {
                this.extraBank6Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 7 day
        /// </summary>
        public double ExtraBank7Day
        {
            get
            {
                return this.extraBank7Day;
            }
            set
            {
                this.extraBank7Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 8 day
        /// </summary>
        public double ExtraBank8Day
        {
            get
            {
                return this.extraBank8Day;
            }
            set
            {
                this.extraBank8Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 9 day
        /// </summary>
        public double ExtraBank9Day
        {
            get
            {
                return this.extraBank9Day;
            }
            set
            {
                this.extraBank9Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Extra Bank 10 day
        /// </summary>
        public double ExtraBank10Day
        {
            get
            {
                return this.extraBank10Day;
            }
            set
            {
                this.extraBank10Day = value;
            }
        }

        /// <summary>
        /// Gets or Sets hours in Half day 
        /// </summary>
        public double HalfDay
        {
            get
            {
                return this.halfDay;
            }
            set
            {
                this.halfDay = value;
            }
        }

        /// <summary>
        /// LMEALEligible and OTEligible both default to false in the constructor.
        /// </summary>
        public bool LMEALEligible
        {
            get
            {
                return this.lmealEligible;
            }
            set
            {
                this.lmealEligible = value;
            }
        }

        public bool OTEligible
        {
            get
            {
                return this.otEligible;
            }
            set
            {
                this.otEligible = value;
            }
        }
        #endregion //Properties
    }
}
