using System;

namespace DORLALIA.Services.Foundation.StoreVisit
{
    /// <summary>
    /// A photo added to a form's answers, as base64.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeFormImage
    {
        public string Content { get; set; }
        public string FileName { get; set; }
    }
}
