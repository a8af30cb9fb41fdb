/*
 * Describes one reporting KPI: its expression, display and target settings and the data it reads.
 * The data sources arrive through SourceString as a comma-separated list of table.column names,
 * and its setter parses them into the Source object in the source field. Source must therefore be
 * non-null whenever SourceString is assigned, and assigning Source afterwards replaces whatever
 * was parsed. Both constructors set the same defaults apart from ID, name and description, and
 * each creates an empty Source.
 */
using System;

namespace DORLALIA.Services.Foundation.Reporting
{
    public class ReportingKPI
    {
        private int kPIID;
        private string name;
        private string description;
        private string sourceString;
        private string targetSource;
        private string expression;
        private string returnType;
        /// <summary>
        /// Both constructors start this at Byte.MaxValue (255) rather than 0.
        /// </summary>
        private byte numberFormatID;
        private bool showInReports;
        private bool showTargetInReports;
        private byte precision;
        private bool isApportioned;
        private bool isRanked;
        /// <summary>
        /// Parsed form of sourceString; replacing it through the Source property discards tables
        /// added by earlier SourceString assignments.
        /// </summary>
        private Source source;
        private bool isTargetCalculated;
        private string targetCalculationExpression;
        private string groupTargetExpression;
        private string targetCalculationColumns;
        private bool usesLYData;
        private bool showInEmployeeSales;
        private bool showTargetInEmployeeSales;

        public int KPIID
        {
            get { return kPIID; }
            set { kPIID = value; } 
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Setting this stores the string and merges its entries into source:
        /// 'Sales.Amount,Sales.Units,Stock.Qty' gives a Sales table with Amount and Units and a
        /// Stock table with Qty. Entries build up over repeated assignments, because Append only
        /// adds missing tables and columns, and null or empty clears every table.
        /// </summary>
        public string SourceString
        {
            get { return sourceString; }
            set 
            {
                sourceString = value;
                if (!string.IsNullOrEmpty(sourceString))
                {
                    string[] sources = sourceString.Split(',');
                    // Each piece goes to Source.Append unchanged, so a space after a comma becomes
                    // part of the table name and a piece with no dot throws.
                    foreach (string s in sources)
                        source.Append(s);
                }
                else
                    source.Tables.Clear();
            }
        }

        public string TargetSource
        {
            get { return targetSource; }
            set { targetSource = value; }
        }

        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        public string ReturnType
        {
            get { return returnType; }
            set { returnType = value; }
        }

        public byte NumberFormatID
        {
            get { return numberFormatID; }
            set { numberFormatID = value; }
        }

        public bool ShowInReports
        {
            get { return showInReports; }
            set { showInReports = value; }
        }

        public bool ShowTargetInReports
        {
            get { return showTargetInReports; }
            set { showTargetInReports = value; }
        }

        public bool ShowInEmployeeSales
        {
            get { return showInEmployeeSales; }
            set { showInEmployeeSales = value; }
        }

        public bool ShowTargetInEmployeeSales
        {
            get { return showTargetInEmployeeSales; }
            set { showTargetInEmployeeSales = value; }
        }

        public byte Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        public bool IsApportioned
        {
            get { return isApportioned; }
            set { isApportioned = value; }
        }

        public bool IsRanked
        {
            get { return isRanked; }
            set { isRanked = value; }
        }

        public Source Source
        {
            get { return source; }
            set { source = value; }
        }

        public bool IsTargetCalculated
        {
            get { return isTargetCalculated; }
            set { isTargetCalculated = value; }
        }

        public string TargetCalculationExpression
        {
            get { return targetCalculationExpression; }
            set { targetCalculationExpression = value; }
        }

        public string GroupTargetExpression
        {
            get { return groupTargetExpression; }
            set { groupTargetExpression = value; }
        }

        public string TargetCalculationColumns
        {
            get { return targetCalculationColumns; }
            set { targetCalculationColumns = value; }
        }

        public bool UsesLYData
        {
            get { return usesLYData; }
            set { usesLYData = value; }
        }

        public bool IsDepartmentSqFtKPI { get; set; }

        public string DepartmentSqFtName { get; set; }
        
        public int DepartmentSqFtID { get; set; }
      
        /// <summary>
        /// sourceString is assigned directly rather than through SourceString, so the new Source
        /// stays empty.
        /// </summary>
        public ReportingKPI()
        {
            kPIID = -1; 
            name = null;
            description = null;
            targetSource = null;
            expression = null;
            returnType = null;
            numberFormatID = Byte.MaxValue;
            showInReports = false; 
            showTargetInReports = false;
            sourceString = null;
            precision = 0; 
            isApportioned = false;
            isRanked = false;
            source = new Source(); 
            isTargetCalculated = false;
            targetCalculationExpression = null;
            groupTargetExpression = null;
            targetCalculationColumns = null;
            usesLYData = false;
            showInEmployeeSales = false;
            showTargetInEmployeeSales = false;
            IsDepartmentSqFtKPI = false;
            DepartmentSqFtName = null;
            DepartmentSqFtID = -1;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor apart from ID, name and description; a
        /// new field needs its default added to both.
        /// </summary>
        public ReportingKPI(int kPIID, string name, string description)
        {
            this.kPIID = kPIID; 
            this.name = name;
            this.description = description;
            targetSource = null;
            expression = null;
            returnType = null;
            numberFormatID = Byte.MaxValue;
            showInReports = false;
            showTargetInReports = false;
            sourceString = null;
            precision = 0;
            isApportioned = false;
            isRanked = false;
            source = new Source(); 
            isTargetCalculated = false;
            targetCalculationExpression = null;
            groupTargetExpression = null;
            targetCalculationColumns = null;
            usesLYData = false;
            showInEmployeeSales = false;
            showTargetInEmployeeSales = false;
            IsDepartmentSqFtKPI = false;
            DepartmentSqFtName = null;
            DepartmentSqFtID = -1;
        }
    }
}
