using System;
using DORLALIA.Services.Foundation.Common;

namespace DORLALIA.Services.Foundation.Statistics
{
    /// <summary>
    /// One cell of a statistics grid and how it is formatted.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class KPIDataValue
    {
        public object Value { get; set; }
        public NumberFormats NumberFormat { get; set; }
        public int Precision { get; set; }
    }
}
