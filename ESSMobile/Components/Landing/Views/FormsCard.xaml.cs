/*
 * Shows a landing card with the number of forms for the current employee's store for today. The
 * constructor binds the card to itself, sets its name and icon, then calls Refresh. Refresh
 * fetches the count, fills both labels and reports through RefreshCompleted whether any forms
 * exist. A click tells the main tabbed page to show forms.
 */
using System;
using ESSMobile.Managers;
using ESSMobile.Classes;
using ESSMobile.Controls;
using ESSMobile.Components.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormsCard : BaseCard
    {
        public FormsCard()
        {
            InitializeComponent();

            BindingContext = this;
            ComponentName = LanguageStrings.ESS_Forms;

            SetIconImageSource("formsIconLG.png");

            // Refresh is async void, so the constructor returns before the count arrives.
            Refresh();
        }

        public async override void Refresh()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();
                int formCount = await FormsManagerProxy.GetESSFormsNotifications(
                    App.Singleton.Employee.Session,
                    App.Singleton.Employee.StoreID,
                    HelperMethods.ToDateString(DateTime.Today));
                TotalFormCardsLabel.Text = formCount.ToString();
                AvailableFormsLabel.Text = string.Format(LanguageStrings.ESS_YouHaveFormsToReview, formCount); 
                // This passes true only when at least one form is pending; a count of zero passes
                // false.
                RefreshCompleted(this, (formCount > 0));
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException badSessionEx)
            {
                // A rejected session goes to the shared handler, and both labels keep their
                // previous text.
                HelperMethods.HandleBadSession(badSessionEx);
                return;
            }

        }

        protected override void CardClicked()
        {
            base.CardClicked();
            App.Singleton.MainTabbedPage.CardClicked(Component.Forms);
        }
    }
}
