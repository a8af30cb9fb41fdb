/*
 * Records the minutes of one activity in one slot on one day of the week. The constructor sets -1
 * for unset numbers and byte.MaxValue (255) for DayOfWeek, because a byte cannot hold -1.
 */
using System;
using DORLALIA.Services.Foundation.Exceptions;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class NonSellingHoursSlot
    {
        public NonSellingHoursSlot()
        {
            this.ActivityID = -1;
            this.DayOfWeek = byte.MaxValue;
            this.Slot = -1;
            this.Minutes = -1;
        }

        #region Public properties
        public int ActivityID { get; set; }

        public int Minutes { get; set; }

        public short Slot { get; set; }

        public byte DayOfWeek { get; set; }
        #endregion
    }
}
