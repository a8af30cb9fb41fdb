/*
 * Describes one activity on an unassigned shift at a store on a given local date, with Start and
 * End as shorts. It is exported to TypeScript via T4TS.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class UnassignedShiftActivity
    {
        #region Properties (7)

        public DateTime LocalDate { get; set; }

        public int StoreID { get; set; }

        public string StoreCode { get; set; }

        public string StoreCodeName { get; set; }

        public int ActivityID { get; set; }

        public short Start { get; set; }
        public short End { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Codes start as empty strings rather than null, so string operations on a fresh instance
        /// do not throw. IDs, Start and End start at -1.
        /// </summary>
        public UnassignedShiftActivity()
        {
            LocalDate = DateTime.Today;
            StoreID = -1;
            StoreCode = "";
            StoreCodeName = "";
            ActivityID = -1;
            Start = -1;
            End = -1;
        }
        #endregion Constructors
    }
}
