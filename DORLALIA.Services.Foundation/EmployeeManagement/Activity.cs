/*
 * Describes one activity as plain settable properties with no logic.
 */
using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// An activity that shifts are made of.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class Activity
    {
        public int ActivityID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ESSSchFlag { get; set; }
        public string FillColour { get; set; }
        /// <summary>
        /// Paid and Present are nullable, so either can be left unset rather than false.
        /// </summary>
        public bool? Paid { get; set; }
        public bool? Present { get; set; }
    }
}
