using System;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// A kind of location that stores are grouped by.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class LocationType
    {
        public int LocationTypeID { get; set; }
        public string Description { get; set; }
    }
}
