using System;
using DORLALIA.Services.Foundation.Common;

namespace ESSMobile.Components.TimeOffRequests.Classes
{
    /// <summary>
    /// One day of a time off request being made: the bank it is taken from, its times (-1, or 0 to
    /// 0, for the whole day) and the balance of that bank left after it.
    /// </summary>
    public class TimeOffRequestDay
    {
        /// <summary>
        /// The minutes a whole day takes from a bank counted in minutes. The hours of each bank's
        /// day belong to the employee's status, which the app is not told, so a day of 8 hours is
        /// assumed.
        /// </summary>
        private const double DAY_MINUTES = 480;

        public DateTime Date { get; set; }
        public short StartTime { get; set; }
        public short EndTime { get; set; }
        public byte RequestType { get; set; }
        public string Balance { get; set; }
        public double BalanceTotal { get; set; }

        /// <summary>
        /// What the day takes from its bank: in days for a request in units, or from the daily
        /// vacation bank (version 3.1 on), half a day for HalfDay; else in minutes, a whole day
        /// counting as a day of the bank's hours.
        /// </summary>
        public double GetTime(BankTypes bankType, bool isUnitRequest)
        {
            if (isUnitRequest || (App.Singleton.Version >= 3.1f && App.Singleton.SystemOptions.VacationType == VacationTypes.Daily && RequestType == (byte)BankTypes.Vacation))
                return bankType == BankTypes.HalfDay ? 0.5 : 1;

            if (StartTime < 0 || EndTime < 0 || (StartTime == 0 && EndTime == 0))
                return DAY_MINUTES;

            return (EndTime == 0 ? 1440 : EndTime) - StartTime;
        }
    }
}
