/*
 * Number rounding and formatting helpers for service output, plus a lookup from a dashboard KPI
 * name to its description; none of them keep state.
 */
using DORLALIA.Services.Foundation.Dashboard;
using System;
using System.Collections.Generic;
using System.Text;

namespace DORLALIA.Services.Foundation.Common
{
    public static class ServiceHelperFunctions
    {
        public static double RoundToQuarter(double value)
        {
            double wholeNumberPart = Math.Truncate(value);
            double fraction = value - wholeNumberPart;


            // Rounds to the nearest quarter with ties going up, so 1.125 gives 1.25; because the
            // fraction keeps the sign of value, negative inputs such as -1.3 come back as -1.
            if (fraction < 0.125)
            {
                return wholeNumberPart;
            }
            else if (fraction < 0.375)
            {
                return wholeNumberPart + 0.25;
            }
            else if (fraction < 0.625)
            {
                return wholeNumberPart + 0.5;
            }
            else if (fraction < 0.875)
            {
                return wholeNumberPart + 0.75;
            }
            else
            {
                return wholeNumberPart + 1;
            }
        }

        /// <summary>
        /// Returns the description of the first KPI whose name matches exactly; a null list or no
        /// match gives an empty string.
        /// </summary>
        public static string GetKPIDescription(List<DashboardKPI> kpis, string name)
        {
            if (kpis != null)
            {
                foreach (DashboardKPI kpi in kpis)
                {
                    if (kpi.Name == name)
                    {
                        return kpi.Description;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same format-string construction as HelperFunctions.FormatNumber, so Percent
        /// only appends a percent sign and does not scale the value.
        /// </summary>
        public static string FormatNumber(NumberFormats numberFormat, object value, byte precision)
        {
            try
            {
                StringBuilder format = new StringBuilder("{0:");

                switch (numberFormat)
                {
                    case NumberFormats.Number:
                        format.AppendFormat("N{0}", precision);
                        format.Append("}");
                        break;
                    case NumberFormats.Currency:
                        format.AppendFormat("C{0}", precision);
                        format.Append("}");
                        break;
                    case NumberFormats.Percent:
                        format.AppendFormat("N{0}", precision);
                        format.Append("}%");
                        break;
                    default:
                        format.Append("d");
                        format.Append("}");
                        break;
                }

                return string.Format(format.ToString(), value);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
