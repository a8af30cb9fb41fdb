using System;

namespace DORLALIA.Services.Foundation.Base.Currency
{
    /// <summary>
    /// A currency and the patterns its amounts are written in.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Currency
    {
        public int CurrencyID { get; set; }
        public string Symbol { get; set; }
        public int NegativePattern { get; set; }
        public int PositivePattern { get; set; }
    }
}
