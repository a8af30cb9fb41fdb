/*
 * Holds a reconciliation type as a short ID and a description. When built without arguments these
 * default to 0 and null.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold ReconciliationType
	/// </summary>
	[TypeScriptInterface]
	public class ReconciliationType
	{
		/// <summary>
		/// constructor
		/// </summary>
		public ReconciliationType()
		{
			reconciliationTypeID = 0;
			description = null;
		}

		/// <summary>
		/// constructor
		/// </summary>
		public ReconciliationType(short reconciliationTypeID, string description)
		{
			// Copies both arguments as given; the description may be null and the ID may be any
			// short.
			this.reconciliationTypeID = reconciliationTypeID;
			this.description = description;
		}

		private short reconciliationTypeID;
		/// <summary>
		/// ReconciliationTypeID
		/// </summary>
		public short ReconciliationTypeID
		{
			get
			{
				return reconciliationTypeID;
			}
			set
			{
				reconciliationTypeID = value;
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
