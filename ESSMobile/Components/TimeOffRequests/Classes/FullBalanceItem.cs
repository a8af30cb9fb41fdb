namespace ESSMobile.Components.TimeOffRequests.Classes
{
    /// <summary>
    /// A bank's balance with its caption; BankBalance is what is left after taken and scheduled time.
    /// </summary>
    public class FullBalanceItem
    {
        public int BalanceType { get; set; }
        public string Caption { get; set; }
        public double Entitlement { get; set; }
        public double Scheduled { get; set; }
        public double Taken { get; set; }
        public double BankBalance => Entitlement - Taken - Scheduled;
    }
}
