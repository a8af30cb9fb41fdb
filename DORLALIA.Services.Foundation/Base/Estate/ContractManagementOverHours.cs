/*
 * Holds the over-hours settings for one employee status, with a constructor that gives every field
 * a known starting value. The record is marked for T4TS TypeScript interface generation and has no
 * behaviour beyond its property accessors.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold Contract Management OverHours data
	/// </summary>
	[TypeScriptInterface]
	public class ContractManagementOverHours
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ContractManagementOverHours()
		{
			// Starts at -1 rather than the int default 0, so a record whose status was never
			// assigned reads differently from one given status 0.
			employeeStatusID = -1;
			premiumToContract = false;
			statHolidayToContract = false;
			// A zero multiplier until set, so anything multiplied by it before assignment comes
			// out as 0.
			overHoursMultiplier = 0.00;
			useTiered = false;
			overHoursPaidOut = false;
			premiumsToOT = false;
		}

		private int employeeStatusID;
		/// <summary>
		/// EmployeeStatusID
		/// </summary>
		public int EmployeeStatusID
		{
			get
			{
				return employeeStatusID;
			}
			set
			{
				employeeStatusID = value;
			}
		}

		private bool premiumToContract;
		/// <summary>
		/// PremiumToContract
		/// </summary>
		public bool PremiumToContract
		{
			get
			{
				return premiumToContract;
			}
			set
			{
				premiumToContract = value;
			}
		}

		private bool statHolidayToContract;
		/// <summary>
		/// StatHolidayToContract
		/// </summary>
		public bool StatHolidayToContract
		{
			get
			{
				return statHolidayToContract;
			}
			set
			{
				statHolidayToContract = value;
			}
		}

		/// <summary>
		/// Exposed through the property OverHoursMultipler, and that spelling is the member name
		/// that reflection-based tools see.
		/// </summary>
		private double overHoursMultiplier;
		/// <summary>
		/// OverHoursMultiplier
		/// </summary>
		public double OverHoursMultipler
		{
			get
			{
				return overHoursMultiplier;
			}
			set
			{
				overHoursMultiplier = value;
			}
		}

		private bool useTiered;
		/// <summary>
		/// UseTiered
		/// </summary>
		public bool UseTiered
		{
			get
			{
				return useTiered;
			}
			set
			{
				useTiered = value;
			}
		}

		private bool overHoursPaidOut;
		/// <summary>
		/// OverHoursPaidOut
		/// </summary>
		public bool OverHoursPaidOut
		{
			get
			{
				return overHoursPaidOut;
			}
			set
			{
				overHoursPaidOut = value;
			}
		}

        /// <summary>
        /// PremiumsToOT
        /// </summary>
        public bool PremiumsToOT
        {
            get
            {
                return premiumsToOT;
            }
            set
            {
                premiumsToOT = value;
            }
        }

        /// <summary>
        /// Declared after its property; the constructor still sets it to false, and member order in
        /// C# does not change that.
        /// </summary>
        private bool premiumsToOT;

    }
}
