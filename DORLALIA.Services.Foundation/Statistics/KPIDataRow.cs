using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.Statistics
{
    /// <summary>
    /// One row of a statistics grid, its cells keyed by column name.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class KPIDataRow
    {
        public Dictionary<string, KPIDataValue> Data { get; set; }

        public KPIDataRow()
        {
            this.Data = new Dictionary<string, KPIDataValue>();
        }
    }
}
