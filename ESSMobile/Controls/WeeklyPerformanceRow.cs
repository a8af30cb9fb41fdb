/*
 * Builds one day's row for a weekly performance display. The constructor takes a day's value and
 * target plus a KPI's precision, number format and tolerance settings. It rounds both figures,
 * picks a background color by comparing Actual with Target, and builds a value string with a
 * percent deviation. GetColor reads the rounded Actual and Target properties, so those must be set
 * before it runs.
 */
using ESS.services.Classes;
using DORLALIA.Services.Foundation;
using DORLALIA.Services.Foundation.Base.KPIs;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Controls
{
    public class WeeklyPerformanceRow
    {
        public string Text { get; set; }
        public double Actual { get; set; }
        public double Target { get; set; }
        public Color BackgroundColor { get; set; }
        public Color TextColor { get; set; }
        public string ValuesText { get; set; }

        public WeeklyPerformanceRow()
        {

        }

        /// <summary>
        /// When data is null, every property keeps its default and salesKPI is never read.
        /// </summary>
        public WeeklyPerformanceRow(KPI salesKPI, EmployeeDashboardItem data)
        {
            if (data != null)
            {
                Text = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName(data.Date.DayOfWeek);
                Actual = Math.Round(data.Value.GetValueOrDefault(), salesKPI.DashboardPrecision);
                Target = Math.Round(data.Target.GetValueOrDefault(), salesKPI.DashboardPrecision);
                // Each tolerance is divided by 100 before GetColor multiplies it by Target to get
                // band limits.
                BackgroundColor = GetColor(salesKPI.NegativeTolerance / 100, salesKPI.PositiveTolerance / 100,
                                            salesKPI.GreenNegativeTolerance / 100, salesKPI.GreenPositiveTolerance / 100);
                var diffValue = "";
                if (Target > 0 && Actual > 0)
                {
                    // Both figures must be positive, which also rules out dividing by zero; Actual
                    // 110 and Target 100 give (1.1 - 1) * 100 = 10.
                    diffValue = "(" + HelperMethods.FormatNumber(NumberFormats.Percent, (Actual / Target - 1) * 100, 2) + ")";
                }
                // Formats the unrounded raw value, not the rounded Actual.
                ValuesText = HelperMethods.FormatNumber((NumberFormats)salesKPI.NumberFormatID, data.Value.GetValueOrDefault(), salesKPI.DashboardPrecision) + diffValue;
            }
        }

        private Color GetColor(double negativeTolerance, double positiveTolerance, double greenNegativeTolerance, double greenPositiveTolerance)
        {
            // A zero target counts as met, since every band limit would collapse to zero.
            if (Target == 0 || Actual == Target)
                return Color.Green;

            var minValue = Target - (negativeTolerance * Target);
            var maxValue = Target + (positiveTolerance * Target);

            // Two-sided check with an inner green band inside an amber band; Target 100 with
            // tolerances of 0.10 and green tolerances of 0.05 colors 97 green, 92 amber and 85
            // red.
            if (positiveTolerance > 0 && negativeTolerance > 0)
            {
                var minGreenValue = Target - (greenNegativeTolerance * Target);
                var maxGreenValue = Target + (greenPositiveTolerance * Target);

                if (Actual >= minGreenValue && Actual <= maxGreenValue)
                    return Color.FromHex("#45B369");
                else if (Actual >= minValue && Actual <= maxValue)
                    return Color.FromHex("#FFA500");
                return Color.FromHex("#FE3324");
            }

            // With only a downward tolerance, any value at or above target is green.
            if (negativeTolerance > 0)
            {
                if (Actual >= Target)
                    return Color.FromHex("#45B369");
                else if (Actual >= minValue)
                    return Color.FromHex("#FFA500");
                return Color.FromHex("#FE3324");
            }

            // With only an upward tolerance, lower values are better, so any value at or below
            // target is green.
            if (positiveTolerance > 0)
            {
                if (Actual <= Target)
                    return Color.FromHex("#45B369");
                else if (Actual <= maxValue)
                    return Color.FromHex("#FFA500");
                return Color.FromHex("#FE3324");
            }

            // With no positive tolerance, any off-target value is still green.
            return Color.FromHex("#45B369");
        }
    }
}
