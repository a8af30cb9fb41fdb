namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// ZaldeVia's shift counts of one date: shifts earning a meal allowance, opening duty and
    /// closing duty.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class ZaldeViaShiftInfo
    {
        public short MealAllowanceShift { get; set; }
        public short OpenDutyShift { get; set; }
        public short CloseDutyShift { get; set; }
    }
}
