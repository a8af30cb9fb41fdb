/*
 * Pairs a store ID with its display code-and-name string for a scheduling popup.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Scheduling
{
    [Serializable]
    [TypeScriptInterface]
    public class SchedulingPopupItemData
    {
        public int StoreID { get; set; }
        public string StoreCodeName { get; set; }
    }
}
