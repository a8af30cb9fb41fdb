/*
 * Severity levels for a message, from Success through to Error.
 */
namespace Fenbero.services.Classes
{
    public enum MessageType
    {
        Success,
        Info,
        Warning,
        Error
    }

}
