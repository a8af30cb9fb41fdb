using System;
using System.Collections.Generic;

namespace ESS.services.Classes
{
    /// <summary>
    /// An employee's balance of one hours bank: what is entitled, taken and scheduled.
    /// </summary>
    public class BalanceItem
    {
        public int BalanceType { get; set; }
        public double Entitlement { get; set; }
        public double Taken { get; set; }
        public double Scheduled { get; set; }
        public List<ExpiringBalance> ExpiringBalances { get; set; }
    }
    /// <summary>
    /// Part of a balance that expires on a date.
    /// </summary>
    public class ExpiringBalance
    {
        public DateTime ExpireDate { get; set; }
        public double Amount { get; set; }
    }
}
