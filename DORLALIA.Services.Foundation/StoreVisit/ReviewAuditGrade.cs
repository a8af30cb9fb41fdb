using System;

namespace DORLALIA.Services.Foundation.StoreVisit
{
    /// <summary>
    /// A grade a graded question can be answered with.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ReviewAuditGrade
    {
        public int ReviewAuditGradeID { get; set; }
        public string Name { get; set; }
    }
}
