using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
	/// <summary>
	/// Represents a DepartmentSqFt.
	/// </summary>
	[TypeScriptInterface]
	public class DepartmentSqFtColumn
	{
		/// <summary>
		/// constructor for DepartmentSqFtColumn
		/// </summary>
		public DepartmentSqFtColumn()
		{
			// -1 marks a column not yet bound to a field, since no field ID is negative.
			fieldID = -1;
			name = null;
		}

		/// <summary>
		/// constructor for DepartmentSqFtColumn
		/// </summary>
		public DepartmentSqFtColumn(int fieldID, string name)
		{
			this.fieldID = fieldID;
			this.name = name;
		}

		private int fieldID;
		/// <summary>
		/// FieldID
		/// </summary>
		public int FieldID
		{
			get
			{
				return fieldID;
			}
			set
			{
				fieldID = value;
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
