using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold StatHolidayCalculation
	/// </summary>
	[TypeScriptInterface]
	public class StatHolidayCalculation
	{
		/// <summary>
		/// constructor
		/// </summary>
		public StatHolidayCalculation()
		{
			// Zero and a null name mark an unset value, and the byte ID limits values to 0 to 255.
			statHolidayCalculationID = 0;
			name = null;
		}

		private byte statHolidayCalculationID;
		/// <summary>
		/// StatHolidayCalculationID
		/// </summary>
		public byte StatHolidayCalculationID
		{
			get
			{
				return statHolidayCalculationID;
			}
			set
			{
				statHolidayCalculationID = value;
			}
		}

		private string name;
		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
	}
}
