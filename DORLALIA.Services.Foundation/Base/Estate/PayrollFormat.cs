/*
 * Holds one payroll export format: a stored procedure name, a file name, header and export flags,
 * a file-name stored procedure, encryption settings and an alternate header. The parameterless
 * constructor sets every string to null and every flag to false except includeInExport, which
 * starts as true. The ten-argument constructor copies each argument without checks. The class only
 * stores these values and runs nothing itself.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Class to hold PayrollFormat
	/// </summary>
	[TypeScriptInterface]
	public class PayrollFormat
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PayrollFormat()
		{
			payrollFormatID = 0;
			description = null;
			storedProcedure = null;
			fileName = null;
			includeHeaders = false;
			// The only default that is true, so a new format is included in export unless the flag
			// is turned off.
			includeInExport = true;
			fileNameStoredProcedure = null;
			// The class does not tie isEncrypted to encryptionKey; each one is set separately.
			isEncrypted = false;
			encryptionKey = null;
			alternateHeader = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PayrollFormat(short payrollFormatID, string description, string storedProcedure, string fileName, bool includeHeaders, bool includeInExport, string fileNameStoredProcedure, bool isEncrypted, string encryptionKey, string alternateHeader)
		{
			// Order matters here: several strings and several bools sit next to each other, so
			// swapping fileName and fileNameStoredProcedure would still compile but store the
			// values in the wrong fields.
			this.payrollFormatID = payrollFormatID;
			this.description = description;
			this.storedProcedure = storedProcedure;
			this.fileName = fileName;
			this.includeHeaders = includeHeaders;
			this.includeInExport = includeInExport;
			this.fileNameStoredProcedure = fileNameStoredProcedure;
			this.isEncrypted = isEncrypted;
			this.encryptionKey = encryptionKey;
			this.alternateHeader = alternateHeader;
		}

		/// <summary>
		/// This is a short, while PayCode.PayrollFormatID is an int, so assigning from that
		/// property needs an explicit cast.
		/// </summary>
		private short payrollFormatID;
		/// <summary>
		/// PayrollFormatID
		/// </summary>
		public short PayrollFormatID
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

		private string storedProcedure;
		/// <summary>
		/// StoredProcedure
		/// </summary>
		public string StoredProcedure
		{
			get
			{
				return storedProcedure;
			}
			set
			{
				storedProcedure = value;
			}
		}

		private string fileName;
		/// <summary>
		/// FileName
		/// </summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		private bool includeHeaders;
		/// <summary>
		/// IncludeHeaders
		/// </summary>
		public bool IncludeHeaders
		{
			get
			{
				return includeHeaders;
			}
			set
			{
				includeHeaders = value;
			}
		}

		private bool includeInExport;
		/// <summary>
		/// IncludeInExport
		/// </summary>
		public bool IncludeInExport
		{
			get
			{
				return includeInExport;
			}
			set
			{
				includeInExport = value;
			}
		}

		private string fileNameStoredProcedure;
		/// <summary>
		/// FileNameStoredProcedure
		/// </summary>
		public string FileNameStoredProcedure
		{
			get
			{
				return fileNameStoredProcedure;
			}
			set
			{
				fileNameStoredProcedure = value;
			}
		}

		private bool isEncrypted;
		/// <summary>
		/// IsEncrypted
		/// </summary>
		public bool IsEncrypted
		{
			get
			{
				return isEncrypted;
			}
			set
			{
				isEncrypted = value;
			}
		}

		private string encryptionKey;
		/// <summary>
		/// EncryptionKey
		/// </summary>
		public string EncryptionKey
		{
			get
			{
				return encryptionKey;
			}
			set
			{
				encryptionKey = value;
			}
		}

		private string alternateHeader;
		/// <summary>
		/// AlternateHeader
		/// </summary>
		public string AlternateHeader
		{
			get
			{
				return alternateHeader;
			}
			set
			{
				alternateHeader = value;
			}
		}
	}
}
