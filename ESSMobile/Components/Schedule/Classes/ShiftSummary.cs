namespace ESSMobile.Components.Schedule.Classes
{
    /// <summary>
    /// A summary line of the shifts of a schedule day.
    /// </summary>
    public class ShiftSummary
    {
    }
}
