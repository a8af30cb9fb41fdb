/*
 * Wraps a list of KPI data rows and rewrites each row's "Date" cell into a display string: a short
 * date followed by a number in parentheses. Each Update method suits one kind of range: two rows
 * compared week against week or period against period, every row of a period-by-weeks grid, or a
 * single custom-range row. The methods change the shared list in place. Apart from
 * UpdateDatesForPeriodWeeks, each does nothing unless the row count matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Common;
using T4TS;

namespace DORLALIA.Services.Foundation.Statistics
{
    [Serializable]
    [TypeScriptInterface]
    public class KPIDataRowCollection
    {
        private List<KPIDataRow> gridItemDataRow;
        public List<KPIDataRow> GridItemDataRow
        {
            get { return this.gridItemDataRow; }
            set { this.gridItemDataRow = value; }
        }
         
        /// <summary>
        /// The list starts empty, so the Update methods can be called before any rows are added.
        /// </summary>
        public KPIDataRowCollection()
        {
            this.gridItemDataRow = new List<KPIDataRow>();
        }

        /// <summary>
        /// The dates come from the caller and the week numbers from each row's TimeInterval cell.
        /// Row 0 is treated as the previous week and row 1 as the current week.
        /// </summary>
        public void UpdateDatesForWeeks(DateTime previousWeekDate, DateTime thisWeekDate)
        {
            //remove the time from the date string
            if (gridItemDataRow.Count == 2)
            {
                int previousWeek = Convert.ToInt32(gridItemDataRow[0].Data["TimeInterval"].Value);
                int currentWeek = Convert.ToInt32(gridItemDataRow[1].Data["TimeInterval"].Value);

                // Week 10 gives the short date of previousWeekDate followed by " (10)", in the
                // current culture's short date format.
                string previousValue = string.Format("{0} ({1})", previousWeekDate.ToShortDateString(), previousWeek);
                string currentValue = string.Format("{0} ({1})", thisWeekDate.ToShortDateString(), currentWeek);

                // An existing Date cell keeps its own NumberFormat and Precision and only gets a
                // new Value. A missing Date cell is added with DateWithFiscalPeriod and precision
                // 0.
                if (gridItemDataRow[0].Data.ContainsKey("Date"))
                    gridItemDataRow[0].Data["Date"].Value = previousValue;
                else
                {
                    KPIDataValue value = new KPIDataValue();
                    value.Value = previousValue;
                    value.NumberFormat = NumberFormats.DateWithFiscalPeriod;
                    value.Precision = 0;
                    gridItemDataRow[0].Data.Add("Date", value);
                }

                if (gridItemDataRow[1].Data.ContainsKey("Date"))
                    gridItemDataRow[1].Data["Date"].Value = currentValue;
                else
                {
                    KPIDataValue value = new KPIDataValue();
                    value.Value = currentValue;
                    value.NumberFormat = NumberFormats.DateWithFiscalPeriod;
                    value.Precision = 0;
                    gridItemDataRow[1].Data.Add("Date", value);
                }
            }
        }

        /// <summary>
        /// Both rows' Date cells must still hold DateTime values. After this runs, those cells hold
        /// strings, so a second call on the same rows fails at the cast.
        /// </summary>
        public void UpdateDatesForPeriod()
        {
            //remove the time from the date string
            if (gridItemDataRow.Count == 2)
            {
                DateTime previousDate = (DateTime)gridItemDataRow[0].Data["Date"].Value;
                int previousPeriod = Convert.ToInt32(gridItemDataRow[0].Data["Period"].Value);
                DateTime currentDate = (DateTime)gridItemDataRow[1].Data["Date"].Value;
                int currentPeriod = Convert.ToInt32(gridItemDataRow[1].Data["Period"].Value);

                gridItemDataRow[0].Data["Date"].Value = string.Format("{0} ({1})", previousDate.ToShortDateString(), previousPeriod);
                gridItemDataRow[0].Data["Date"].NumberFormat = NumberFormats.DateWithFiscalPeriod;
                gridItemDataRow[1].Data["Date"].Value = string.Format("{0} ({1})", currentDate.ToShortDateString(), currentPeriod);
                gridItemDataRow[1].Data["Date"].NumberFormat = NumberFormats.DateWithFiscalPeriod;
            }
        }

        /// <summary>
        /// Handles any row count, including none. Every row needs Date and Period cells, and its
        /// Date cell must still hold a DateTime.
        /// </summary>
        public void UpdateDatesForPeriodWeeks()
        {
            //remove the time from the date string
            foreach (KPIDataRow dataRow in gridItemDataRow)
            {
                DateTime date = (DateTime)dataRow.Data["Date"].Value;
                int period = Convert.ToInt32(dataRow.Data["Period"].Value);

                dataRow.Data["Date"].Value = string.Format("{0} ({1})", date.ToShortDateString(), period);
                dataRow.Data["Date"].NumberFormat = NumberFormats.DateWithFiscalPeriod;
            }
        }

        public void UpdateDatesForCustom(DateTime startDate, DateTime endDate)
        {
            if (gridItemDataRow.Count == 1)
            {
                // Writes only the end date, with no number in parentheses. A newly added cell
                // still gets the DateWithFiscalPeriod format.
                string value = string.Format("{0}", endDate.ToShortDateString());

                if (gridItemDataRow[0].Data.ContainsKey("Date"))
                    gridItemDataRow[0].Data["Date"].Value = value;
                else
                {
                    KPIDataValue dataValue = new KPIDataValue();
                    dataValue.Value = value;
                    dataValue.NumberFormat = NumberFormats.DateWithFiscalPeriod;
                    dataValue.Precision = 0;
                    gridItemDataRow[0].Data.Add("Date", dataValue);
                }
            }
        }
    }
}
