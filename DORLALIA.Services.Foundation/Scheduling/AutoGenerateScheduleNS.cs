/*
 * Adds nothing to GenerateSchedule and only gives the same inputs a separate type.
 */
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Base.Options;


namespace DORLALIA.Services.Foundation.Scheduling
{
    public class AutoGenerateScheduleNS : GenerateSchedule
    {
    }
}
