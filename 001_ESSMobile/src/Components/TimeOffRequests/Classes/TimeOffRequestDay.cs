using System;

namespace ESSMobile.Components.TimeOffRequests.Classes
{
    /// <summary>
    /// One day of a time off request being made: the bank it is taken from, its times (-1 for the
    /// whole day) and the balance of that bank left after it.
    /// </summary>
    public class TimeOffRequestDay
    {
        private const double DAY_MINUTES = 480;

        public DateTime Date { get; set; }
        public short StartTime { get; set; }
        public short EndTime { get; set; }
        public byte RequestType { get; set; }
        public string Balance { get; set; }
        public double BalanceTotal { get; set; }

        /// <summary>
        /// What the day takes from its bank: in days for a request in units (half a day for
        /// HalfDay), else in minutes; a whole day counts as a day of the bank's hours.
        /// </summary>
        public double GetTime(BankTypes bankType, bool isUnitRequest)
        {
            if (isUnitRequest)
                return bankType == BankTypes.HalfDay ? 0.5 : 1;

            if (StartTime < 0 || EndTime < 0)
                return DAY_MINUTES;

            return (EndTime == 0 ? 1440 : EndTime) - StartTime;
        }
    }
}
