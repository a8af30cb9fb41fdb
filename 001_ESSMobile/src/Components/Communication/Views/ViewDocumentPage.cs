using System;
using Xamarin.Forms;

namespace ESSMobile.Components.Communication.Views
{
    /// <summary>
    /// Shows a communication that has no file: its title and text.
    /// </summary>
    public class ViewDocumentPage : ContentPage
    {
        private readonly int communicationID;

        public ViewDocumentPage(string title, int communicationID)
        {
            Title = title;
            this.communicationID = communicationID;
            Content = new StackLayout();
        }
    }
}
