using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold ContractManagement TieredOverHours
	/// </summary>
	[TypeScriptInterface]
	public class ContractManagementTieredOverHours
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ContractManagementTieredOverHours()
		{
			// All bounds start at zero, so a fresh tier covers an empty range with no uplift until
			// From, To and Multiplier are set.
			from = 0.00;
			to = 0.00;
			multiplier = 0.00;
		}

		private double from;
		/// <summary>
		/// From
		/// </summary>
		public double From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		private double to;
		/// <summary>
		/// To
		/// </summary>
		public double To
		{
			get
			{
				return to;
			}
			set
			{
				to = value;
			}
		}

		private double multiplier;
		/// <summary>
		/// Multiplier
		/// </summary>
		public double Multiplier
		{
			get
			{
				return multiplier;
			}
			set
			{
				multiplier = value;
			}
		}
	}
}
