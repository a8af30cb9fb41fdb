namespace ESSMobile.Components.TimeOffRequests.Classes
{
    /// <summary>
    /// The part of the day a time off request in units takes; 0 is a request in time.
    /// </summary>
    public enum UnitsType
    {
        AM = 1,
        PM = 2,
        FullDay = 3
    }
}
