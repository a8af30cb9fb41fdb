/*
 * Drives the landing-page card for time cards: it asks the server how many time cards the
 * employee's store has to review as of today, then shows that count. It also reports whether the
 * count is above zero. Clicking the card only moves to the time-cards component.
 */
using ESSMobile.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeCardsCard : BaseCard
    {
        public TimeCardsCard()
        {
            InitializeComponent();
            BindingContext = this;
            ComponentName = LanguageStrings.ESS_TimeCards;
            this.SetIconImageSource("timeCardsIconLGBlack.png");
        }
        
        public override async void Refresh()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();
                // Today's date is converted by the shared helper before it is passed along with
                // the session and store ID.
                int notificationCount = await Managers.TimeCardManagerProxy.GetESSTimeCardsNotifications(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, HelperMethods.ToDateString(System.DateTime.Today));
                TotalTimeCardsLabel.Text = notificationCount.ToString(); ;
                AvailableTimeCardsLabel.Text = string.Format(LanguageStrings.ESS_YouHaveTimeCardsToReview, notificationCount);
                // For example, a count of 0 reports false and a count of 3 reports true.
                RefreshCompleted(this, notificationCount > 0 ? true : false);
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException sessionException)
            {
                HelperMethods.HandleBadSession(sessionException);
            }
        }


        protected override void CardClicked()
        {
            // Unlike the shift-exchange card, clicking makes no server call before navigating.
            base.CardClicked();
            App.Singleton.MainTabbedPage.CardClicked(Component.TimeCards);
        }
    }
}
