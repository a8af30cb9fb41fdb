/*
 * Shows the number of published communications for the signed-in employee on a landing card and
 * opens the communication tab when the card is tapped. The constructor sets the title and icon,
 * then starts a refresh that fetches the count, fills both labels and reports through
 * RefreshCompleted whether any communications exist.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ESSMobile.Classes;
using ESSMobile.Managers;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationCard : BaseCard
    {
        public CommunicationCard()
        {
            InitializeComponent();
            BindingContext = this;

            ComponentName = LanguageStrings.Administration_Communication;
            SetIconImageSource("communicationIcon.png");
            // Refresh is async void, so construction finishes before the labels are filled.
            Refresh();
        }

        public override async void Refresh()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();

                // Uses the session and employee ID held by the app singleton.
                int CommNumber = await CommunicationManagerProxy.GetPublishedCommunicationCountForESS(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);
                TotalCommunicationsLabel.Text = CommNumber.ToString();

                AvailableCommunicationsLabel.Text = string.Format(LanguageStrings.ESS_YouHaveCommunicationsToReview, CommNumber);

                // Passes true only when the count is above zero, e.g. 0 gives false.
                RefreshCompleted(this, CommNumber > 0);
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException e)
            {
                // Only BadSessionException is caught here.
                HelperMethods.HandleBadSession(e);
            }
        }

        protected override void CardClicked()
        {
            base.CardClicked();

            // Base click handling runs first, then the tabbed page moves to the communication
            // component.
            App.Singleton.MainTabbedPage.CardClicked(Component.Communication);
        }
    }
}
