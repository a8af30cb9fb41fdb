using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold EarnedVacation data
	/// </summary>
	[TypeScriptInterface]
	public class EarnedVacation
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public EarnedVacation()
		{
			// -1 marks an unbound status, and the zero percentage means no vacation is earned
			// until a value is loaded.
			employeeStatusID = -1;
			earnedVacationPercentage = 0;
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

		private double earnedVacationPercentage;
		/// <summary>
		/// EarnedVacationPercentage
		/// </summary>
		public double EarnedVacationPercentage
		{
			get
			{
				return earnedVacationPercentage;
			}
			set
			{
				earnedVacationPercentage = value;
			}
		}

	}
}
