/*
 * Touch stages from entering through pressing, moving and releasing to exiting or cancelling.
 */
namespace ESSMobile.Enums
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }
}
