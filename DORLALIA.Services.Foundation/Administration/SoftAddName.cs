using System;

namespace DORLALIA.Services.Foundation.Administration
{
    /// <summary>
    /// A name added softly to a list.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class SoftAddName
    {
    }
}
