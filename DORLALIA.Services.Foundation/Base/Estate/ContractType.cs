using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold ContractType
	/// </summary>
	[TypeScriptInterface]
	public class ContractType
	{
		/// <summary>
		/// constructor
		/// </summary>
		public ContractType()
		{
			// Zero and a null description mark an unset type, and a null description will reach
			// the TypeScript side as null, not as an empty string.
			contractTypeID = 0;
			description = null;
		}

		/// <summary>
		/// constructor
		/// </summary>
		public ContractType(short contractTypeID, string description)
		{
			this.contractTypeID = contractTypeID;
			this.description = description;
		}

		private short contractTypeID;
		/// <summary>
		/// ContractTypeID
		/// </summary>
		public short ContractTypeID
		{
			get
			{
				return contractTypeID;
			}
			set
			{
				contractTypeID = value;
			}
		}

		private string description;
		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
	}
}
