/*
 * Holds one published communication as the dashboard lists it, as plain settable properties with
 * no logic, marked for a generated TypeScript interface.
 */
using System;

namespace DORLALIA.Services.Foundation.Communication
{
    /// <summary>
    /// A published communication as the dashboard lists it.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class CommunicationDashboardData
    {
        public int CommunicationID { get; set; }
        /// <summary>
        /// CategoryID and SubCategoryID are plain ints, not nullable, so every row carries both.
        /// </summary>
        public int CategoryID { get; set; }
        public int SubCategoryID { get; set; }
        public string DocumentTitle { get; set; }
        public string DocumentDescription { get; set; }
        public int FileID { get; set; }
        public string FileName { get; set; }
        public DateTime StartDate { get; set; }
    }
}
