/*
 * Describes one statistics KPI: its ID, name and description, a stored expression and return type,
 * display formatting, tolerances, and flags that choose where it appears. It also holds the
 * selected and previous values as strings. The full constructor sets every field except
 * SelectedValue and PreviousValue. Clone builds its copy through that constructor, so a clone
 * starts with both of those values null. Each property reads and writes its private field with no
 * validation.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Statistics
{
    [Serializable]
    [TypeScriptInterface]
    public class StatisticsKPI : Base.KPIs.IBaseKPI
    {


        #region public variables

        private int kpiID;
        public int KPIID
        {
            get { return this.kpiID; }
            set { this.kpiID = value; }
        }

        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string description;
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// Stored as text only; nothing in this class evaluates it.
        /// </summary>
        private string expression;
        public string Expression
        {
            get { return this.expression; }
            set { this.expression = value; }
        }

        private string returnType;
        public string ReturnType
        {
            get { return this.returnType; }
            set { this.returnType = value; }
        }

        /// <summary>
        /// NumberFormatID, Precision and both tolerances are bytes, so each holds a value from 0 to
        /// 255.
        /// </summary>
        private byte numberFormatID;
        public byte NumberFormatID
        {
            get { return this.numberFormatID; }
            set { this.numberFormatID = value; }
        }

        private byte precision;
        public byte Precision
        {
            get { return this.precision; }
            set { this.precision = value; }
        }

        /// <summary>
        /// The positive and negative tolerances are separate values, and this class does not apply
        /// either of them.
        /// </summary>
        private byte positiveTolerance;
        public byte PositiveTolerance
        {
            get { return positiveTolerance; }
            set { this.positiveTolerance = value; }
        }

        private byte negativeTolerance;
        public byte NegativeTolerance
        {
            get { return negativeTolerance; }
            set { this.negativeTolerance = value; }
        }

        private bool showInStatistics;
        public bool ShowInStatistics
        {
            get { return this.showInStatistics; }
            set { this.showInStatistics = value; }
        }

        private bool showTargetInStatistics;
        public bool ShowTargetInStatistics
        {
            get { return this.showTargetInStatistics; }
            set { this.showTargetInStatistics = value; }
        }

        private bool showInEmployeeSales;
        public bool ShowInEmployeeSales
        {
            get { return this.showInEmployeeSales; }
            set { this.showInEmployeeSales = value; }
        }

        private bool showTargetInEmployeeSales;
        public bool ShowTargetInEmployeeSales
        {
            get { return this.showTargetInEmployeeSales; }
            set { this.showTargetInEmployeeSales = value; }
        }

        private bool showInReports;
        public bool ShowInReports
        {
            get { return this.showInReports; }
            set { this.showInReports = value; }
        }

        private bool usesLYData;
        public bool UsesLYData
        {
            get { return this.usesLYData; }
            set { this.usesLYData = value; }
        }

        private bool isToTarget;
        public bool IsToTarget
        {
            get { return this.isToTarget; }
            set { this.isToTarget = value; }
        }

        /// <summary>
        /// Held as strings rather than numbers. Neither constructor sets them, so they start null.
        /// </summary>
        private string selectedValue;
        public string SelectedValue
        {
            get { return this.selectedValue; }
            set { this.selectedValue = value; }
        }

        private string previousValue;
        public string PreviousValue
        {
            get { return this.previousValue; }
            set { this.previousValue = value; }
        }
        #endregion


        #region constructors
        /// <summary>
        /// A KPI built this way has KPIID -1 and null text fields. It is shown in reports but
        /// hidden from statistics and employee sales, because every flag except ShowInReports
        /// starts false.
        /// </summary>
        public StatisticsKPI()
        {
            this.kpiID = -1;
            this.name = null;
            this.description = null;
            this.expression = null;
            this.returnType = null;
            this.numberFormatID = 0;
            this.precision = 0;
            this.positiveTolerance = 0;
            this.negativeTolerance = 0;
            this.showInStatistics = false;
            this.showTargetInStatistics = false;
            this.showInEmployeeSales = false;
            this.showTargetInEmployeeSales = false;
            this.showInReports = true;
            this.usesLYData = false;
            this.isToTarget = false;
        }

        /// <summary>
        /// Takes the arguments in field order and stores them as given, with no checks.
        /// </summary>
        public StatisticsKPI(
            int kpiID,
            string name,
            string description,
            string expression,
            string returnType,
            byte numberFormatID,
            byte precision,
            byte positiveTolerance,
            byte negativeTolerance,
            bool showInStatistics,
            bool showTargetInStatistics,
            bool showInEmployeeSales,
            bool showTargetInEmployeeSales,
            bool showInReports,
            bool usesLYData,
            bool isToTarget)
        {
            this.kpiID = kpiID;
            this.name = name;
            this.description = description;
            this.expression = expression;
            this.returnType = returnType;
            this.numberFormatID = numberFormatID;
            this.precision = precision;
            this.positiveTolerance = positiveTolerance;
            this.negativeTolerance = negativeTolerance;
            this.showInStatistics = showInStatistics;
            this.showTargetInStatistics = showTargetInStatistics;
            this.showInEmployeeSales = showInEmployeeSales;
            this.showTargetInEmployeeSales = showTargetInEmployeeSales;
            this.showInReports = showInReports;
            this.usesLYData = usesLYData;
            this.isToTarget = isToTarget;
        }
        #endregion

        /// <summary>
        /// Copies the sixteen constructor fields into a new instance. The string fields share the
        /// same string objects, which cannot change. SelectedValue and PreviousValue are left null
        /// in the copy.
        /// </summary>
        public StatisticsKPI Clone()
        {
            return new StatisticsKPI(kpiID, name, description, expression, returnType, numberFormatID, precision, positiveTolerance, negativeTolerance, showInStatistics, showTargetInStatistics, showInEmployeeSales, showTargetInEmployeeSales, showInReports, usesLYData, isToTarget);
        }
    }
}
