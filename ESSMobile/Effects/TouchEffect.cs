/*
 * A Xamarin.Forms routing effect resolved under the ID "ESSMobile.TouchEffect". OnTouchAction
 * relays each touch to the TouchAction subscribers.
 */
using Xamarin.Forms;

namespace ESSMobile.Effects
{
    public class TouchEffect : RoutingEffect
    {
        public event TouchActionEventArgs.TouchActionEventHandler TouchAction;

        public TouchEffect() : base("ESSMobile.TouchEffect")
        {
        }

        public bool Capture { set; get; }

        public void OnTouchAction(Element element, TouchActionEventArgs args)
        {
            // With no subscribers the call does nothing.
            TouchAction?.Invoke(element, args);
        }
    }
}
