/*
 * Display formats for values, numbered implicitly from 0 (None) to 17 (NumberWithStar).
 */
namespace ESSMobile
{
    public enum NumberFormats
    {
        None,
        Number,
        Currency,
        Percent,
        Time,
        Date,
        /// <summary>
        /// The calendar formats run from Weekday through Year in the same order as
        /// ComparisonTimePeriod, though the numeric values differ.
        /// </summary>
        Weekday,
        Week,
        Period,
        Quarter,
        Season,
        Year,
        Name,
        DateWithFiscalPeriod,
        Image,
        Weather,
        Precipitation,
        NumberWithStar,
    }
}
