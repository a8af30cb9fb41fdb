/*
 * Playback states of a media element, numbered explicitly from 0 to 5.
 */
namespace ESSMobile.Controls
{
    public enum MediaElementState
    {
        Closed = 0,
        Opening = 1,
        Buffering = 2,
        Playing = 3,
        Paused = 4,
        Stopped = 5
    }
}
