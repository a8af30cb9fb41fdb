using System;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// A store.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Store
    {
    }
}
