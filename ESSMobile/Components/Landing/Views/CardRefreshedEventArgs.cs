/*
 * Read-only payload for CardRefreshed, giving the refreshed card and whether it found data. Both
 * values are set once in the constructor.
 */
using System;
using Xamarin.Forms;

namespace ESSMobile.Components.Landing.Views
{
    public class CardRefreshedEventArgs : EventArgs
    {
        public BaseCard Card { get; }
        public bool HasData { get; }

        public CardRefreshedEventArgs(BaseCard card, bool hasData)
        {
            this.Card = card;
            this.HasData = hasData;
        }
    }
}
