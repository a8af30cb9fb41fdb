/*
 * Links an hours bank field to a zone with an availability flag, exported to TypeScript via T4TS.
 * All four auto-properties start at the CLR defaults.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class ZoneHoursBankField
    {
        #region Properties (4)

        public int ZoneHoursBankFieldID { get; set; }

        public int HoursBankFieldID { get; set; }

        public int ZoneID { get; set; }

        public bool Available { get; set; }

        #endregion //Properties
    }
}
