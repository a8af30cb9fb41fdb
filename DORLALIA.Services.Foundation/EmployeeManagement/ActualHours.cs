/*
 * Pairs a day of the week with a count of hours, exported to TypeScript through T4TS.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class ActualHours
    {
        public DayOfWeek DayOfWeek { get; set; }

        public double Hours { get; set; }
    }


}
