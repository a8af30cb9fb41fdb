/*
 * Pairs a store's ID and code with an optional close date, for TypeScript export.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Planning
{
    [TypeScriptInterface]
    public class StoreWithCloseDate
    {
        public int StoreID { get; set; }
        public string StoreCode { get; set; }
        public DateTime? CloseDate { get; set; }
    }
}
