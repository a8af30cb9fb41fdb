/*
 * Holds one payroll code definition: its ID, description, code text, format ID, payroll type, an
 * expression string, an optional weekday and multiplier, an alternate code and a hidden flag. The
 * parameterless constructor sets the numeric IDs to -1, the strings and nullables to null, the
 * type to PayrollTypes.None and hidden to false. The ten-argument constructor copies each argument
 * straight into its field. The properties read and write the fields directly, so any validation of
 * the expression or the format ID has to happen in the calling code.
 */
using DORLALIA.Services.Foundation.Common;
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold PayCode
	/// </summary>
	[TypeScriptInterface]
	public class PayCode
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PayCode()
		{
			payrollCodeID = -1;
			description = null;
			payrollCode = null;
			// -1, like payrollCodeID, so a code not yet given a format reads -1 rather than 0.
			payrollFormatID = -1;
			payrollType = PayrollTypes.None;
			expression = null;
			// Both are nullable, so null leaves the day and the multiplier unset, which is
			// different from Sunday or 0.
			dayOfWeek = null;
			multiplier = null;
			alternatePayrollCode = null;
			hidden = false;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PayCode(int payrollCodeID, string description, string payrollCode, int payrollFormatID, PayrollTypes payrollType, string expression, DayOfWeek? dayOfWeek, double? multiplier, string alternatePayrollCode, bool hidden)
		{
			// No argument is checked; null strings and any numbers are stored exactly as given.
			this.payrollCodeID = payrollCodeID;
			this.description = description;
			this.payrollCode = payrollCode;
			this.payrollFormatID = payrollFormatID;
			this.payrollType = payrollType;
			this.expression = expression;
			this.dayOfWeek = dayOfWeek;
			this.multiplier = multiplier;
			this.alternatePayrollCode = alternatePayrollCode;
			this.hidden = hidden;
		}

		private int payrollCodeID;
		/// <summary>
		/// PayrollCodeID
		/// </summary>
		public int PayrollCodeID
		{
			get
			{
				return payrollCodeID;
			}
			set
			{
				payrollCodeID = value;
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

		private string payrollCode;
		/// <summary>
		/// PayrollCode
		/// </summary>
		public string PayrollCode
		{
			get
			{
				return payrollCode;
			}
			set
			{
				payrollCode = value;
			}
		}

		private int payrollFormatID;
		/// <summary>
		/// PayrollFormatID
		/// </summary>
		public int PayrollFormatID
		{
			get
			{
				return payrollFormatID;
			}
			set
			{
				payrollFormatID = value;
			}
		}

		private PayrollTypes payrollType;
		/// <summary>
		/// PayrollType
		/// </summary>
		public PayrollTypes PayrollType
		{
			get
			{
				return payrollType;
			}
			set
			{
				payrollType = value;
			}
		}
		
		private string expression;
		/// <summary>
		/// Expression
		/// </summary>
		public string Expression
		{
			get
			{
				return expression;
			}
			set
			{
				expression = value;
			}
		}

		private DayOfWeek? dayOfWeek;
		/// <summary>
		/// DayOfWeek
		/// </summary>
		public DayOfWeek? DayOfWeek
		{
			get
			{
				return dayOfWeek;
			}
			set
			{
				dayOfWeek = value;
			}
		}

		private double? multiplier;
		/// <summary>
		/// Multiplier
		/// </summary>
		public double? Multiplier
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

		private string alternatePayrollCode;
		/// <summary>
		/// AlternatePayrollCode
		/// </summary>
		public string AlternatePayrollCode
		{
			get
			{
				return alternatePayrollCode;
			}
			set
			{
				alternatePayrollCode = value;
			}
		}

		private bool hidden;
		/// <summary>
		/// Hidden
		/// </summary>
		public bool Hidden
		{
			get
			{
				return hidden;
			}
			set
			{
				hidden = value;
			}
		}
	}
}
