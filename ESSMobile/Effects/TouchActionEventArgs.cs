/*
 * Carries the details of one touch: pointer ID, action type, location and whether the pointer is
 * in contact. All of these are set only through the constructor.
 */
using ESSMobile.Enums;
using Xamarin.Forms;

namespace ESSMobile.Effects
{
    public class TouchActionEventArgs : System.EventArgs
    {
        /// <summary>
        /// Handler signature for TouchEffect.TouchAction; the first argument is the element that
        /// received the touch.
        /// </summary>
        public delegate void TouchActionEventHandler(Element element, TouchActionEventArgs args);

        public long ID { private set; get; }

        public TouchActionType Type { private set; get; }

        public Point Location { private set; get; }

        public bool IsInContact { private set; get; }

        public TouchActionEventArgs(long id, TouchActionType type, Point location, bool isInContact)
        {
            ID = id;
            Type = type;
            Location = location;
            IsInContact = isInContact;
        }
    }
}
