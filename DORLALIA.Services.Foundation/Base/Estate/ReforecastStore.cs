using DORLALIA.Services.Foundation.Common;
using System.Collections.Generic;
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Class to hold Payroll Reforecast Store reports
    /// </summary>
    [TypeScriptInterface]
    public class ReforecastStore
    {
        /// <summary>
        /// StoreID
        /// </summary>
        public int StoreID { get; set; }

        /// <summary>
        /// StoreName
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// Data
        /// </summary>
        public List<StringNumber> Data { get; set; }
    }
}
