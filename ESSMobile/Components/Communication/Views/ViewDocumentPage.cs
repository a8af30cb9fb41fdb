/*
 * Shows one communication's text in a scrolling label, fetched through CommunicationManager by ID.
 * The fetch runs only on the first OnAppearing, so later returns to the page do not reload it. The
 * Close toolbar item pops the modal stack, so the page is meant to be shown modally.
 */
using System;
using DORLALIA.Services.Foundation.Communication;
using ESSMobile.Classes;
using ESSMobile.Managers;
using Fenbero.services.Classes;
using Xamarin.Forms;

namespace ESSMobile.Components.Communication.Views
{
    /// <summary>
    /// Shows a communication that has no file: its title and text, read from the server when the
    /// page first appears. Close goes back.
    /// </summary>
    public class ViewDocumentPage : ContentPage
    {
        private readonly int communicationID;
        private readonly Label documentTextLabel;
        /// <summary>
        /// Cleared before the first await, so an OnAppearing that comes while the fetch is pending
        /// does not start a second one.
        /// </summary>
        private bool firstLoad = true;

        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;

        public ViewDocumentPage(string title, int communicationID)
        {
            Title = title;
            this.communicationID = communicationID;

            documentTextLabel = new Label { Margin = new Thickness(20) };
            Content = new ScrollView { Content = documentTextLabel };

            ToolbarItems.Add(new ToolbarItem(LanguageStrings.All_Close, null, async () => await Navigation.PopModalAsync()));
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!firstLoad)
                return;
            firstLoad = false;

            try
            {
                HelperMethods.ShowBusyIndicator();
                CommunicationDocumentListItem document = await CommunicationManager.Instance.GetCommunication(communicationID);
                // A null result leaves the label empty instead of throwing.
                documentTextLabel.Text = document?.DocumentText;
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException ex)
            {
                // OnAppearing is async void, so the session error is handed to the shared handler
                // here rather than escaping the method.
                HelperMethods.HandleBadSession(ex);
            }
        }
    }
}
