using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// The reconciliation period over which contracted minutes are balanced against worked ones.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ContractPeriod
    {
        public DateTime ReconciliationPeriodStart { get; set; }
        public DateTime ReconciliationPeriodEnd { get; set; }

        /// <summary>
        /// The 7-day blocks from ReconciliationPeriodStart that start inside the period, both ends
        /// included: 28 days give 4, 31 days give 5, the last of them cut at the period end.
        /// </summary>
        public int NoOfWeeksInReconciliationPeriod
        {
            get { return ((ReconciliationPeriodEnd - ReconciliationPeriodStart).Days + 7) / 7; }
        }
    }
}
