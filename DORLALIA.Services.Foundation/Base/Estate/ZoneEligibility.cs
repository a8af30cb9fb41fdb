using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold Zone Premium and Multiplier Eligibility data
	/// </summary>
	[TypeScriptInterface]
	public class ZoneEligibility
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ZoneEligibility()
		{
			// The eligibility flags are nullable bools, so null means no value is set and is not
			// the same as false; -1 marks an unbound status.
			employeeStatusID = -1;
			statEligible = null;
			otEligible = null;
			premiumEligible = null;
			toilEligible = null;
			lmealEligible = null;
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

		private bool? statEligible;
		/// <summary>
		/// StatEligible
		/// </summary>
		public bool? StatEligible
		{
			get
			{
				return statEligible;
			}
			set
			{
				statEligible = value;
			}
		}

		private bool? otEligible;
		/// <summary>
		/// OTEligible
		/// </summary>
		public bool? OTEligible
		{
			get
			{
				return otEligible;
			}
			set
			{
				otEligible = value;
			}
		}

		private bool? premiumEligible;
		/// <summary>
		/// PremiumEligible
		/// </summary>
		public bool? PremiumEligible
		{
			get
			{
				return premiumEligible;
			}
			set
			{
				premiumEligible = value;
			}
		}

		private bool? toilEligible;
		/// <summary>
		/// TOILEligible
		/// </summary>
		public bool? TOILEligible
		{
			get
			{
				return toilEligible;
			}
			set
			{
				toilEligible = value;
			}
		}

		private bool? lmealEligible;
		/// <summary>
		/// LMEALEligible
		/// </summary>
		public bool? LMEALEligible
		{
			get
			{
				return lmealEligible;
			}
			set
			{
				lmealEligible = value;
			}
		}
	}
}
