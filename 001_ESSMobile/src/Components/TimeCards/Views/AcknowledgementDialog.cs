using System;
using ESSMobile.Components.TimeCards.Classes;
using Xamarin.Forms;

namespace ESSMobile.Components.TimeCards.Views
{
    /// <summary>
    /// Asks the employee to acknowledge or dispute a time card, with a comment.
    /// </summary>
    public class AcknowledgementDialog : ContentPage
    {
        public event EventHandler<AcknowledgementEventArgs> Saved;
        public event EventHandler<AcknowledgementEventArgs> Cancelled;

        public AcknowledgementDialog(TimeCardItemData timeCard, string employeeName, string dayText, bool isViewOnly)
        {
            Content = new StackLayout();
        }
    }
}
