using System;

namespace DORLALIA.Services.Foundation.Communication
{
    /// <summary>
    /// A category of communications and its colour.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class CommunicationCategory
    {
        public int CommunicationCategoryID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
    }
}
