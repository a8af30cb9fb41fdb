using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold Zone Holiday Multiplier data
	/// </summary>
	[TypeScriptInterface]
	public class ZoneHolidayMultiplier
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ZoneHolidayMultiplier()
		{
			// A null holiday multiplier means none is set for the status, which is not the same as
			// a multiplier of zero.
			employeeStatusID = -1;
			holidayMultiplier = null;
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

		private double? holidayMultiplier;
		/// <summary>
		/// HolidayMultiplier
		/// </summary>
		public double? HolidayMultiplier
		{
			get
			{
				return holidayMultiplier;
			}
			set
			{
				holidayMultiplier = value;
			}
		}
	}
}
