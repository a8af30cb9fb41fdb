/*
 * Static helpers shared by the foundation services, with no state of their own; they depend only
 * on the local clock, the current culture and, for the last two methods, a caller-supplied
 * SqlConnection. They join id, KPI, date and store lists into comma-separated strings and parse
 * such strings back, and they clean and format numbers. They also do weekday arithmetic against a
 * configurable first day of the week, round minutes-since-midnight values to 15, 30 or 60 minute
 * slots, and format temperatures. The schedule methods sort a schedule's activity lists into a
 * fixed order and then hash its JSON with the algorithm chosen by a HashVersion, which
 * GetHashVersionSystemOption reads from the database.
 */
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.Base;
using DORLALIA.Services.Foundation.Base.StoreRanks;
using DORLALIA.Services.Foundation.Base.Targets;
using DORLALIA.Services.Foundation.Dashboard;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Statistics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DORLALIA.Services.Foundation.Common
{
    public static class HelperFunctions
    {
        /// <summary>
        /// Local midnight of the previous day; SpecifyKind marks the value Unspecified, so it
        /// carries no Local tag.
        /// </summary>
        public static DateTime Yesterday
        {
            get { return DateTime.SpecifyKind(DateTime.Now.Date.AddDays(-1), DateTimeKind.Unspecified); }
        }

        public static DateTime Today
        {
            get { return DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Unspecified); }
        }

        /// <summary>
        /// Local midnight seven days back, which is the same weekday as Today.
        /// </summary>
        public static DateTime SameDayLastWeek
        {
            get { return DateTime.SpecifyKind(DateTime.Now.Date.AddDays(-7), DateTimeKind.Unspecified); }
        }

        /// <summary>
        /// Joins the ids as "1,2,3" with no trailing comma: an empty list gives an empty string,
        /// while a null list gives "-1".
        /// </summary>
        public static string GetListAsString(List<int> ids)
        {
            StringBuilder stringBuilder = new StringBuilder();

            if (ids != null)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    // The last item is appended without a comma, so no trimming is needed
                    // afterwards.
                    if (i == ids.Count - 1)
                    {
                        stringBuilder.Append(ids[i]);
                    }
                    else
                    {
                        stringBuilder.AppendFormat("{0},", ids[i]);
                    }
                }
            }
            else
            {
                stringBuilder.Append("-1");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same rules as the int overload: null gives "-1" and empty gives an empty string.
        /// </summary>
        public static string GetListAsString(List<short> ids)
        {
            StringBuilder stringBuilder = new StringBuilder();

            if (ids != null)
            {
                for (short i = 0; i < ids.Count; i++)
                {
                    if (i == ids.Count - 1)
                    {
                        stringBuilder.Append(ids[i]);
                    }
                    else
                    {
                        stringBuilder.AppendFormat("{0},", ids[i]);
                    }
                }
            }
            else
            {
                stringBuilder.Append("-1");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same rules as the int overload, applied to long ids.
        /// </summary>
        public static string GetListAsString(List<long> ids)
        {
            StringBuilder stringBuilder = new StringBuilder();

            if (ids != null)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    if (i == ids.Count - 1)
                    {
                        stringBuilder.Append(ids[i]);
                    }
                    else
                    {
                        stringBuilder.AppendFormat("{0},", ids[i]);
                    }
                }
            }
            else
            {
                stringBuilder.Append("-1");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// This overload has no null guard, so a null list throws NullReferenceException; the codes
        /// are appended exactly as given.
        /// </summary>
        public static string GetListAsString(List<string> codes)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < codes.Count; i++)
            {
                if (i == codes.Count - 1)
                {
                    stringBuilder.Append(codes[i]);
                }
                else
                {
                    stringBuilder.AppendFormat("{0},", codes[i]);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Joins each item's KPIID, so KPIs with ids 4 and 9 give "4,9"; an empty list gives an
        /// empty string and a null list throws.
        /// </summary>
        public static string GetListAsString(List<DashboardKPI> dashboardKPIs)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < dashboardKPIs.Count; i++)
            {
                if (i == dashboardKPIs.Count - 1)
                {
                    stringBuilder.Append(dashboardKPIs[i].KPIID);
                }
                else
                {
                    stringBuilder.AppendFormat("{0},", dashboardKPIs[i].KPIID);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same KPIID joining as the DashboardKPI overload.
        /// </summary>
        public static string GetListAsString(List<RankKPI> rankKPIs)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < rankKPIs.Count; i++)
            {
                if (i == rankKPIs.Count - 1)
                {
                    stringBuilder.Append(rankKPIs[i].KPIID);
                }
                else
                {
                    stringBuilder.AppendFormat("{0},", rankKPIs[i].KPIID);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same KPIID joining as the DashboardKPI overload.
        /// </summary>
        public static string GetListAsString(List<StatisticsKPI> statisticsKPIs)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < statisticsKPIs.Count; i++)
            {
                if (i == statisticsKPIs.Count - 1)
                {
                    stringBuilder.Append(statisticsKPIs[i].KPIID);
                }
                else
                {
                    stringBuilder.AppendFormat("{0},", statisticsKPIs[i].KPIID);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same KPIID joining as the DashboardKPI overload.
        /// </summary>
        public static string GetListAsString(List<TargetKPI> targetKPI)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < targetKPI.Count; i++)
            {
                if (i == targetKPI.Count - 1)
                {
                    stringBuilder.Append(targetKPI[i].KPIID);
                }
                else
                {
                    stringBuilder.AppendFormat("{0},", targetKPI[i].KPIID);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes each date as yyyy-MM-dd, dropping the time of day, and separates the dates with
        /// commas.
        /// </summary>
        public static string GetDatesAsString(List<DateTime> dates)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < dates.Count; i++)
            {
                if (i == dates.Count - 1)
                {
                    stringBuilder.Append(dates[i].ToString("yyyy-MM-dd"));
                }
                else
                {
                    stringBuilder.AppendFormat("{0},", dates[i].ToString("yyyy-MM-dd"));
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds groups of the form "key,yyyy-MM-dd,yyyy-MM-dd" separated by ';', in dictionary
        /// enumeration order; keys whose date list is empty are left out entirely, and a null list
        /// value throws.
        /// </summary>
        public static string GetDictionaryAsString(Dictionary<int, List<DateTime>> storeDates)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var kvp in storeDates)
            {
                if (kvp.Value.Count > 0)
                {
                    sb.AppendFormat("{0},", kvp.Key);

                    for (int i = 0; i < kvp.Value.Count; i++)
                    {
                        if (i == kvp.Value.Count - 1)
                        {
                            sb.Append(kvp.Value[i].ToString("yyyy-MM-dd"));
                        }
                        else
                        {
                            sb.AppendFormat("{0},", kvp.Value[i].ToString("yyyy-MM-dd"));
                        }
                    }

                    sb.Append(";");
                }
            }

            string retVal = sb.ToString();

            // Every written group ends with ';', so removing the last character leaves separators
            // only between groups.
            if (!string.IsNullOrEmpty(retVal) && retVal.EndsWith(";"))
            {
                return retVal.Substring(0, retVal.Length - 1);
            }

            return retVal;
        }

        /// <summary>
        /// Same layout with integer values and a caller-chosen separator; for example {3:[10,11],
        /// 4:[12]} with "|" gives "3,10,11|4,12", and stores with no employees are skipped.
        /// </summary>
        public static string GetDictionaryAsString(Dictionary<int, List<int>> storeIDsAndEmployeeIDs, string storeSeparator)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var kvp in storeIDsAndEmployeeIDs)
            {
                if (kvp.Value.Count > 0)
                {
                    sb.AppendFormat("{0},", kvp.Key);

                    for (int i = 0; i < kvp.Value.Count; i++)
                    {
                        if (i == kvp.Value.Count - 1)
                        {
                            sb.Append(kvp.Value[i].ToString());
                        }
                        else
                        {
                            sb.AppendFormat("{0},", kvp.Value[i].ToString());
                        }
                    }

                    sb.Append(storeSeparator);
                }
            }

            string retVal = sb.ToString();

            // Removes the final character when the text ends with the separator, so
            // "3,10,11|4,12|" becomes "3,10,11|4,12".
            if (!string.IsNullOrEmpty(retVal) && retVal.EndsWith(storeSeparator))
            {
                return retVal.Substring(0, retVal.Length - 1);
            }

            return retVal;
        }

        /// <summary>
        /// Inverse of GetListAsString for integers: "1,,2,x,1" yields [1,2], because empty pieces,
        /// non-integers and repeated values are all dropped and first-seen order is kept.
        /// </summary>
        public static List<int> GetStringAsList(string ids)
        {
            List<int> idList = new List<int>();
            int parsedValue;

            // A null string throws here, since Split is called without a guard.
            string[] values = ids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (values != null && values.Length > 0)
            {
                foreach (string str in values)
                {
                    if (int.TryParse(str, out parsedValue))
                    {
                        // Contains is a linear scan, which keeps the list free of duplicates.
                        if (!idList.Contains(parsedValue))
                        {
                            idList.Add(parsedValue);
                        }
                    }
                }
            }

            return idList;
        }

        public static double ConvertToValue(object value)
        {
            if (value != null)
            {
                double d;

                try
                {
                    // Strings are parsed with the current culture's number format.
                    d = Convert.ToDouble(value);
                }
                catch
                {
                    d = 0;
                }

                if (Double.IsNaN(d) || Double.IsInfinity(d))
                {
                    return 0;
                }
                else
                {
                    return d;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Replaces NaN or infinity with 0; note that the replacement is boxed as an int, while
        /// valid values are boxed as double.
        /// </summary>
        public static object ValidateValue(double value)
        {
            if (Double.IsNaN(value) || Double.IsInfinity(value))
            {
                return 0;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Builds a composite format string from the format kind and precision, then formats the
        /// value with the current culture.
        /// </summary>
        public static string FormatNumber(NumberFormats numberFormat, object value, byte precision)
        {
            try
            {
                StringBuilder format = new StringBuilder("{0:");

                switch (numberFormat)
                {
                    case NumberFormats.Number:
                        // For example, precision 2 gives "{0:N2}", which formats 1234.5 as
                        // "1,234.50" in an English culture.
                        format.AppendFormat("N{0}", precision);
                        format.Append("}");
                        break;
                    case NumberFormats.Currency:
                        format.AppendFormat("C{0}", precision);
                        format.Append("}");
                        break;
                    case NumberFormats.Percent:
                        // The value is not scaled by 100 as the P specifier would scale it: 12.345
                        // with precision 2 becomes "12.35%".
                        format.AppendFormat("N{0}", precision);
                        format.Append("}%");
                        break;
                    default:
                        // The d specifier accepts only integral values and ignores precision;
                        // other value types raise a FormatException, which the catch rethrows.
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

        /// <summary>
        /// Returns true for null, for an empty string, or when every character is whitespace.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string value)
        {
            if (value != null)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    if (!char.IsWhiteSpace(value[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Left-pads with zeros up to the minimum length, so "42" with 5 becomes "00042"; longer
        /// codes are not trimmed, and null, empty or a non-positive length returns the input
        /// unchanged.
        /// </summary>
        public static string ZeroFillStoreCode(string storeCode, int minStoreCodeLength)
        {
            if (!string.IsNullOrEmpty(storeCode) && minStoreCodeLength > 0)
            {
                while (storeCode.Length < minStoreCodeLength)
                {
                    storeCode = storeCode.Insert(0, "0");
                }
            }

            return storeCode;
        }

        /// <summary>
        /// Takes an index in DayOfWeek numbering (0 is Sunday) and returns the current culture's
        /// day name; any index outside 0–6 gives an empty string.
        /// </summary>
        public static string GetDayName(int i)
        {
            switch (i)
            {
                case 0: return DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Sunday);
                case 1: return DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Monday);
                case 2: return DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Tuesday);
                case 3: return DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Wednesday);
                case 4: return DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Thursday);
                case 5: return DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Friday);
                case 6: return DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Saturday);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The index counts from the first day of the week; with Monday first, index 0 maps to
        /// Monday and index 6 wraps round to (6+1)%7 = 0, Sunday.
        /// </summary>
        public static string GetDayName(DayOfWeek firstDayOfWeek, byte index)
        {
            // Sunday-first needs no shift, but because this path has no modulo, an index of 7 or
            // more returns an empty string here, whereas the shifted path wraps.
            if (firstDayOfWeek == DayOfWeek.Sunday)
            {
                return GetDayName(index);
            }
            else
            {
                return GetDayName(((index + (byte)firstDayOfWeek) % 7));
            }
        }

        /// <summary>
        /// Abbreviated counterpart of GetDayName(int), using the same 0 = Sunday numbering.
        /// </summary>
        public static string GetAbbreviatedDayName(int i)
        {
            switch (i)
            {
                case 0: return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(DayOfWeek.Sunday);
                case 1: return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(DayOfWeek.Monday);
                case 2: return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(DayOfWeek.Tuesday);
                case 3: return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(DayOfWeek.Wednesday);
                case 4: return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(DayOfWeek.Thursday);
                case 5: return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(DayOfWeek.Friday);
                case 6: return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(DayOfWeek.Saturday);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns the DayOfWeek enum member name, so the result is always an English name such as
        /// "Monday", whatever the culture.
        /// </summary>
        public static string GetEnglishDayName(DayOfWeek firstDayOfWeek, byte index)
        {
            return Enum.GetName(typeof(DayOfWeek), GetDayOfWeek(firstDayOfWeek, index));
        }

        /// <summary>
        /// Same shifting as GetDayName(DayOfWeek, byte), but it yields abbreviated names.
        /// </summary>
        public static string GetAbbreviatedDayName(DayOfWeek firstDayOfWeek, byte index)
        {
            if (firstDayOfWeek == DayOfWeek.Sunday)
            {
                return GetAbbreviatedDayName(index);
            }
            else
            {
                return GetAbbreviatedDayName((index + (byte)firstDayOfWeek) % 7);
            }
        }

        /// <summary>
        /// Converts a position within the week to a DayOfWeek: with Wednesday (3) first, index 5
        /// gives (5+3)%7 = 1, Monday.
        /// </summary>
        public static DayOfWeek GetDayOfWeek(DayOfWeek firstDayOfWeek, byte index)
        {
            return (DayOfWeek)((index + (byte)firstDayOfWeek) % 7);
        }

        /// <summary>
        /// Same arithmetic as GetDayOfWeek, but it returns the raw number.
        /// </summary>
        public static int GetDayOfWeekIndex(DayOfWeek firstDayOfWeek, int index)
        {
            return (index + (byte)firstDayOfWeek) % 7;
        }

        /// <summary>
        /// Walks back from date by up to six days to the nearest day that is firstDayOfWeek; for
        /// example, a Thursday with Monday first goes back three days. The time of day is kept.
        /// </summary>
        public static DateTime GetWeekStartDate(DateTime date, DayOfWeek firstDayOfWeek)
        {
            for (int i = 0; i < 7; i++)
            {
                DateTime d = date.AddDays(-i);

                if (d.DayOfWeek == firstDayOfWeek)
                {
                    return d;
                }
            }

            // Any seven consecutive days cover every weekday, so the loop returns before this line
            // for a valid firstDayOfWeek.
            return date;
        }

        public static DateTime GetCorrectDateForWeekDay(DateTime weekStartingDate, byte firstDayOfWeek, byte weekday)
        {
            // Turns a DayOfWeek number into an offset from the week start: with Monday (1) first,
            // Wednesday (3) gives (7-1+3)%7 = 2 and Sunday (0) gives 6.
            int result = (7 - firstDayOfWeek + weekday) % 7;
            return weekStartingDate.AddDays(result);
        }

        /// <summary>
        /// Same offset calculation, taking the first day as a DayOfWeek.
        /// </summary>
        public static DateTime GetCorrectDateForWeekDay(DateTime weekStartingDate, DayOfWeek firstDayOfWeek, byte weekday)
        {
            int result = (7 - (byte)firstDayOfWeek + weekday) % 7;
            return weekStartingDate.AddDays(result);
        }

        /// <summary>
        /// Only the Kind is changed to Unspecified; the time of day is kept.
        /// </summary>
        public static DateTime GetDateOnly(DateTime date)
        {
            return DateTime.SpecifyKind(date, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Converts a time of day to minutes since midnight, floored to the slot size; 13:40 with
        /// 15-minute slots gives 780 + 30 = 810. Only Hours and Minutes are read, so whole days in
        /// time are dropped.
        /// </summary>
        public static int GetSlotFromTime(TimeSpan time, byte slotMinutes)
        {
            int slot = 0;

            switch (slotMinutes)
            {
                case 15:
                    slot = time.Hours * 60;
                    slot += (time.Minutes < 15 ? 0 : (time.Minutes < 30 ? 15 : (time.Minutes < 45 ? 30 : 45)));
                    break;
                case 30:
                    slot = time.Hours * 60;
                    slot += (time.Minutes < 30 ? 0 : 30);
                    break;
                case 60:
                    slot = time.Hours * 60;
                    break;
                // Any slot size other than 15, 30 or 60 is handled as 30 minutes.
                default:
                    slot = time.Hours * 60;
                    slot += (time.Minutes < 30 ? 0 : 30);
                    break;
            }

            return slot;
        }

        /// <summary>
        /// Aligns a minutes-since-midnight value to the slot grid, rounding start times down and
        /// end times up; with 15-minute slots, 500 (08:20) becomes 495 as a start and 510 as an
        /// end.
        /// </summary>
        public static short AdjustSlotToMinutesPerSlot(short slot, short minutesPerSlot, bool isStart, bool checkForAfterMidnight = true)
        {
            // TimeSpan.Hours only runs from 0 to 23, so the effective hour count is worked out
            // separately below.
            TimeSpan time = new TimeSpan(0, slot, 0);
            int retVal;

            int hours = time.Hours;

            if (checkForAfterMidnight)
            {
                // Exactly 1440 minutes reads as Hours 0 with TotalHours 24; treating it as hour 24
                // keeps the end of the day at 1440 instead of 0.
                if (time.Hours == 0 && time.TotalHours == 24)
                {
                    hours = 24;
                }
            }
            else
            {
                // When values past midnight are allowed, the full hour count is used; for example,
                // 1530 minutes gives 25 hours.
                if (time.TotalHours >= 24)
                {
                    hours = (int)time.TotalHours;
                }
            }

            switch (minutesPerSlot)
            {
                case 15:
                    if (isStart)
                    {
                        retVal = hours * 60;
                        retVal += (time.Minutes < 15 ? 0 : (time.Minutes < 30 ? 15 : (time.Minutes < 45 ? 30 : 45)));
                    }
                    else // End
                    {
                        // An end time already on a slot boundary is kept; any other minute value
                        // moves up to the next boundary, so 45 minutes past stays at 45 and 46
                        // minutes past becomes the next hour.
                        if (time.Minutes == 0)
                        {
                            retVal = hours * 60;
                        }
                        else if (time.Minutes <= 15)
                        {
                            retVal = hours * 60;
                            retVal += 15;
                        }
                        else if (time.Minutes <= 30)
                        {
                            retVal = hours * 60;
                            retVal += 30;
                        }
                        else if (time.Minutes <= 45)
                        {
                            retVal = hours * 60;
                            retVal += 45;
                        }
                        else
                        {
                            retVal = hours * 60;
                            retVal += 60;
                        }
                    }
                    break;
                case 30:
                    if (isStart)
                    {
                        retVal = hours * 60;
                        retVal += (time.Minutes < 30 ? 0 : 30);
                    }
                    else
                    {
                        if (time.Minutes == 0)
                        {
                            retVal = hours * 60;
                        }
                        else if (time.Minutes <= 30)
                        {
                            retVal = hours * 60;
                            retVal += 30;
                        }
                        else
                        {
                            retVal = hours * 60;
                            retVal += 60;
                        }
                    }
                    break;
                case 60:
                    if (isStart)
                    {
                        retVal = hours * 60;
                    }
                    else
                    {
                        // A 60-minute end on the hour returns the input slot itself.
                        if (time.Minutes == 0)
                        {
                            retVal = slot;
                        }
                        else
                        {
                            retVal = (hours + 1) * 60;
                        }
                    }
                    break;
                // Any slot size other than 15, 30 or 60 uses the 30-minute rules.
                default:
                    if (isStart)
                    {
                        retVal = hours * 60;
                        retVal += (time.Minutes < 30 ? 0 : 30);
                    }
                    else
                    {
                        if (time.Minutes == 0)
                        {
                            retVal = hours * 60;
                        }
                        else if (time.Minutes <= 30)
                        {
                            retVal = hours * 60;
                            retVal += 30;
                        }
                        else
                        {
                            retVal = hours * 60;
                            retVal += 60;
                        }
                    }
                    break;
            }

            // Negative inputs give negative TimeSpan parts, so the result is clamped to 0.
            if (retVal < 0)
            {
                retVal = 0;
            }

            // With the midnight check on, results are capped at the end of the day (1440).
            if (checkForAfterMidnight && retVal > 1440)
            {
                retVal = 1440;
            }

            return (short)retVal;
        }

        /// <summary>
        /// Returns a whole-degree string in the requested unit, converting only when the stored
        /// unit differs; for example, 20 in Celsius shown as Fahrenheit gives "68 °F". A missing
        /// temperature gives an empty string.
        /// </summary>
        public static string GetWeatherString(decimal? temperature, bool isCelsius, bool showCelsius)
        {
            if (temperature.HasValue)
            {
                if (showCelsius)
                {
                    if (!isCelsius)
                    {
                        temperature = ConvertToCelsius(temperature.Value);
                    }

                    // N0 rounds to a whole number and uses the current culture's grouping.
                    return string.Format("{0:N0} \u00B0C", temperature);
                }
                else
                {
                    if (isCelsius)
                    {
                        temperature = ConvertToFahrenheit(temperature.Value);
                    }

                    return string.Format("{0:N0} \u00B0F", temperature);
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// For example, 100 °F gives 68 / 9 * 5 ≈ 37.78 °C.
        /// </summary>
        public static decimal ConvertToCelsius(decimal temperature)
        {
            return (temperature - 32) / 9 * 5;
        }

        /// <summary>
        /// For example, 20 °C gives 36 + 32 = 68 °F.
        /// </summary>
        public static decimal ConvertToFahrenheit(decimal temperature)
        {
            return (temperature * 9 / 5) + 32;
        }

        /// <summary>
        /// Maps a fiscal period number to a month name, using the first dash-separated part of
        /// calendarBusinessStartDate as the starting month.
        /// </summary>
        public static string GetAbbreviatedMonthName(int period, string calendarBusinessStartDate)
        {
            string[] dateParts = calendarBusinessStartDate.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

            if (dateParts != null && dateParts.Length == 2)
            {
                int month = int.Parse(dateParts[0]);

                if (month != 1)
                {
                    // With a year starting in month 4, period 1 gives 4 (April), and period 10
                    // gives 13, which the modulo turns into 1 (January).
                    month = period + month - 1;

                    if (month > 12)
                    {
                        month = month % 12;
                    }

                    return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(month);
                }
            }

            // Used when the year starts in January or the start date does not split into exactly
            // two parts; the period is then taken as the month itself.
            return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(period);
        }

        /// <summary>
        /// Slots before the business-day start belong to the following calendar date; with a start
        /// of 360 (06:00), slot 120 returns the next day. The result is a short date string in the
        /// current culture.
        /// </summary>
        public static string AdjustToCalendarDate(DateTime date, TimeSpan time, int currentSlot, short businessDayStart)
        {
            if (currentSlot >= 0 && currentSlot < businessDayStart)
            {
                return date.AddDays(1).ToShortDateString();
            }
            else
            {
                return date.ToShortDateString();
            }
        }

        public static string EscapeXML(string text)
        {
            // The ampersand is replaced first, so the ampersands added by the later replacements
            // are not escaped twice; a null text throws.
            return text.Replace("&", "&amp;")
                       .Replace("\"", "&quot;")
                       .Replace("'", "&apos;")
                       .Replace("<", "&lt;")
                       .Replace(">", "&gt;");
        }

        /// <summary>
        /// Returns the Base64 digest of the UTF-8 bytes of text, or null when hashVersion matches
        /// neither case.
        /// </summary>
        public static string ConvertTextToHash(string text, HashVersion hashVersion)
        {
            HashAlgorithm hash = null;
            string retVal = null;

            switch (hashVersion)
            {
                case HashVersion.SHA1orSHA256:
                    // The first version of this hash used SHA-1. This has been replaced with SHA-256.
                    // To maintain the validity of existing hashes, we need to use the SHA-1 where the hash is of length 28.
                    if (text.Length == 28)
                    {
                        hash = new SHA1Managed();
                    }
                    else
                    {
                        hash = new SHA256Managed();
                    }
                    break;
                case HashVersion.SHA256:
                    hash = new SHA256Managed();
                    break;
            }

            if (hash != null)
            {
                byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(text);
                retVal = Convert.ToBase64String(hash.ComputeHash(messageBytes));
            }

            return retVal;
        }

        /// <summary>
        /// Sorts every shift-request and day activity list by employee, then start, then activity,
        /// so the JSON is the same however the lists were filled. It then stores the hash of the
        /// serialized schedule in ScheduleHash.
        /// </summary>
        public static void OrderScheduleActivityForHashGeneration(Schedule schedule, HashVersion hashVersion)
        {
            if (schedule != null)
            {
                if (schedule.ShiftRequests != null)
                {
                    for (int i = 0; i < schedule.ShiftRequests.Length; i++)
                    {
                        List<EmployeeActivity> activityList = schedule.ShiftRequests[i];

                        // The sort builds new lists and writes them back into the same array
                        // slots; a null list in either array throws here.
                        activityList = activityList
                            .OrderBy(obj => obj.EmployeeID)
                            .ThenBy(obj => obj.Start)
                            .ThenBy(obj => obj.ActivityID)
                            .ToList();

                        schedule.ShiftRequests[i] = activityList;
                    }
                }

                if (schedule.Days != null)
                {
                    for (int i = 0; i < schedule.Days.Length; i++)
                    {
                        List<EmployeeActivity> activityList = schedule.Days[i];

                        activityList = activityList
                            .OrderBy(obj => obj.EmployeeID)
                            .ThenBy(obj => obj.Start)
                            .ThenBy(obj => obj.ActivityID)
                            .ToList();

                        schedule.Days[i] = activityList;
                    }
                }

                // Hashing must come after both sorts, because the JSON reflects the list order.
                schedule.ScheduleHash = ConvertTextToHash(JsonConvert.SerializeObject(schedule), hashVersion);
            }
        }

        /// <summary>
        /// Performs the same sorting and hashing as the overload without tenantID.
        /// </summary>
        public static void OrderScheduleActivityForHashGeneration(short tenantID, Schedule schedule, HashVersion hashVersion)
        {
            if (schedule != null)
            {
                if (schedule.ShiftRequests != null)
                {
                    for (int i = 0; i < schedule.ShiftRequests.Length; i++)
                    {
                        List<EmployeeActivity> activityList = schedule.ShiftRequests[i];

                        activityList = activityList
                            .OrderBy(obj => obj.EmployeeID)
                            .ThenBy(obj => obj.Start)
                            .ThenBy(obj => obj.ActivityID)
                            .ToList();

                        schedule.ShiftRequests[i] = activityList;
                    }
                }

                if (schedule.Days != null)
                {
                    for (int i = 0; i < schedule.Days.Length; i++)
                    {
                        List<EmployeeActivity> activityList = schedule.Days[i];

                        activityList = activityList
                            .OrderBy(obj => obj.EmployeeID)
                            .ThenBy(obj => obj.Start)
                            .ThenBy(obj => obj.ActivityID)
                            .ToList();

                        schedule.Days[i] = activityList;
                    }
                }

                schedule.ScheduleHash = ConvertTextToHash(JsonConvert.SerializeObject(schedule), hashVersion);
            }
        }

        /// <summary>
        /// Returns the column as text only when it exists and holds a finite double; a missing
        /// column, null, DBNull or a non-finite value all give an empty string.
        /// </summary>
        public static string NullableDoubleToString(DataRow row, string column, byte precision)
        {
            if (!row.Table.Columns.Contains(column))
            {
                return "";
            }

            object val = row[column];

            if (val == null)
            {
                return "";
            }

            if (val == System.DBNull.Value)
            {
                return "";
            }

            try
            {
                // Unboxing needs the stored value to be exactly a double; decimal, float or int
                // values throw InvalidCastException here and fall to the catch, which returns an
                // empty string.
                double case_value = (double)val;

                if (double.IsInfinity(case_value) || double.IsNaN(case_value) || double.IsNegativeInfinity(case_value) || double.IsPositiveInfinity(case_value))
                {
                    return "";
                }
                else
                {
                    return case_value.ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Produces "day,value" pairs ordered by day 0–6 and joined with ';'; a null or empty array
        /// gives null.
        /// </summary>
        public static string GetCustomDistributionString(DailyDistribution[] dailyDistribution)
        {
            if (dailyDistribution == null || dailyDistribution.Length == 0)
            {
                return null;
            }
            else
            {
                string ret_val = "";

                // Sort these in order of the day of the week, 0-6.

                for (int i = 0; i < 7; i++)
                {
                    // The inner loop reads indexes 0 to 6, so the array must hold at least seven
                    // entries; a day that appears twice is written twice.
                    for (int j = 0; j < 7; j++)
                    {
                        if ((int)dailyDistribution[j].DayOfWeek == i)
                        {
                            ret_val += ";" + i.ToString() + "," + dailyDistribution[j].Value.ToString();
                        }
                    }
                }

                // Drops the leading ';' that the first pair added.
                return ret_val.Substring(1);
            }
        }

        /// <summary>
        /// Rounds a value to the specified increment
        /// </summary>
        /// <param name="value">Value to be rounded</param>
        /// <param name="roundTo">The increment to round to</param>
        /// <returns>The rounded int</returns>
        public static int RoundTo(double value, int roundTo)
        {
            if (double.IsNaN(value))
            {
                return 0;
            }

            // Divides, rounds halves away from zero, then multiplies back: 37 to 5 gives 7.4 → 35,
            // and 37.5 gives 7.5 → 40. A roundTo of zero makes the quotient non-finite, and
            // Convert.ToInt32 then throws OverflowException.
            return Convert.ToInt32(Math.Round(value / roundTo, MidpointRounding.AwayFromZero) * roundTo);
        }

        public static double RoundToQuarter(double value)
        {
            if (double.IsNaN(value))
            {
                return 0;
            }

            // Math.Round defaults to banker's rounding, so 1.125 gives 4.5 → 4 → 1.0, while 1.375
            // gives 5.5 → 6 → 1.5.
            return Math.Round(value * 4) / 4;
        }

        #region Connection to DB Functions

        /// <summary>
        /// Reads the tenant's HashVersion option through the GetSystemOption stored procedure and
        /// defaults to SHA256 when no row comes back. The first column is read as a string and
        /// parsed as an integer.
        /// </summary>
        public static HashVersion GetHashVersionSystemOption(short tenantID, SqlConnection connection)
        {
            HashVersion retVal = HashVersion.SHA256;

            SqlCommand objSqlCommand = null;
            SqlDataReader objSqlReader = null;

            try
            {
                objSqlCommand = new SqlCommand();
                objSqlCommand.Connection = connection;
                objSqlCommand = new SqlCommand("GetSystemOption", connection);
                objSqlCommand.CommandType = CommandType.StoredProcedure;
                objSqlCommand.CommandTimeout = 600;
                objSqlCommand.Parameters.AddWithValue("@TenantID", tenantID);
                objSqlCommand.Parameters.AddWithValue("@SystemOption", "HashVersion");
                objSqlReader = objSqlCommand.ExecuteReader();

                if (objSqlReader.HasRows)
                {
                    if (objSqlReader.Read())
                    {
                        retVal = (HashVersion)Convert.ToInt32(objSqlReader.GetString(0));
                    }
                }
            }
            finally
            {
                objSqlReader = null;
                objSqlCommand.Dispose();
                objSqlCommand = null;
                // The connection passed in is disposed on both success and failure, so the caller
                // cannot reuse it afterwards.
                connection.Dispose();
                connection = null;
            }

            return retVal;
        }

        /// <summary>
        /// Asks the server for the current user's default schema and does not dispose the caller's
        /// connection, which must already be open.
        /// </summary>
        public static string GetSchemaName(SqlConnection connection)
        {
            object retVal = null;
            SqlCommand objSqlCommand = null;


            try
            {
                objSqlCommand = new SqlCommand();
                objSqlCommand.Connection = connection;
                objSqlCommand.CommandText = "SELECT SCHEMA_NAME()";
                objSqlCommand.CommandType = CommandType.Text;

                retVal = objSqlCommand.ExecuteScalar();
            }
            finally
            {
                if (objSqlCommand != null)
                {
                    objSqlCommand.Dispose();
                    objSqlCommand = null;
                }
            }

            // A null scalar falls back to "dbo"; a DBNull result becomes an empty string through
            // ToString.
            if (retVal != null)
            {
                return retVal.ToString();
            }
            else
            {
                return "dbo";
            }
        }

        #endregion
    }
}
