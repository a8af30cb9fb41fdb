using System;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// A store's opening hours for a day.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class StoreHours
    {
    }
}
