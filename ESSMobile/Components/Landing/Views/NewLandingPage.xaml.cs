/*
 * Builds the home screen for the signed-in employee. It copies name, number and store from
 * App.Singleton.Employee, adds one card per component named in the employee's comma-separated
 * visible-tabs string (some also gated by app version or employee flags), binds the page to itself
 * and starts a clock that ticks once a second. Every appearance refreshes each card that was
 * created, and the first appearance also sets up the profile picture. Pull-to-refresh runs the
 * same card refresh and then clears the refresh indicator.
 */
using ESSMobile.Components.Communication;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.Page;
using Device = Xamarin.Forms.Device;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewLandingPage : ContentPage
    {
        public string EmployeeName { get; set; }
        public string EmployeeNumber { get; set; }
        public string StoreCodeName { get; set; }
        /// <summary>
        /// Read through to App.Singleton on every access rather than stored on the page.
        /// </summary>
        public Fenbero.services.Classes.LanguageStrings LanguageStrings {
            get { return App.Singleton.LanguageStrings; } 
        }
        public IList<BaseCard> Cards { get; set; }

        private string nowTime;
        /// <summary>
        /// Raises a property change on every set so the bound clock text redraws each tick.
        /// </summary>
        public string NowTime
        {
            get => nowTime;
            set { 
                nowTime = value;
                OnPropertyChanged("NowTime");
            }
        }

        /// <summary>
        /// Makes the profile-image setup in OnAppearing run only on the first appearance.
        /// </summary>
        private bool firstLoad = true;
        private DateTime now = DateTime.Now;
        /// <summary>
        /// Each card field stays null when its component is not visible, which is why Refresh
        /// checks every card for null.
        /// </summary>
        private readonly ScheduleCard scheduleCard;
        private readonly ShiftExchangeCard shiftExchangeCard;
        private readonly TimeCardsCard timeCardsCard;
        private readonly TimeOffRequestsCard requestsCard;
        private readonly PerformanceCard performanceCard;
        private readonly MessagesCard messagesCard;
        private readonly FormsCard formsCard;
        private readonly CommunicationCard communicationCard;

        public NewLandingPage()
        {
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            InitializeComponent();

            EmployeeName = App.Singleton.Employee.Name;
            EmployeeNumber = App.Singleton.Employee.EmployeeNumber;
            StoreCodeName = App.Singleton.Employee.StoreCodeName;

            IconImageSource = "homeIcon.png";

            Cards = new List<BaseCard>();

            // The query is lazy, so each Contains below splits and parses the string again. For
            // example, "1,3" yields the Component values 1 and 3, and an entry that is not a
            // number makes Convert.ToInt32 throw.
            var visible = App.Singleton.Employee.ESSVisibleTabs.Split(',').Select(x => (Component)Convert.ToInt32(x));
            if (visible.Contains(Component.Schedule))
            {
                scheduleCard = new ScheduleCard();
                scheduleCard.CardRefreshed += CardRefreshed;
                // The order of these blocks is the order the cards appear in MainLayout.
                MainLayout.Children.Add(scheduleCard);
            }
            if (visible.Contains(Component.ShiftExchange))
            {
                shiftExchangeCard = new ShiftExchangeCard();
                shiftExchangeCard.CardRefreshed += CardRefreshed;
                MainLayout.Children.Add(shiftExchangeCard);
            }
            // Time cards also require the employee's AcknowledgeTimeCards flag.
            if (visible.Contains(Component.TimeCards) && App.Singleton.Employee.AcknowledgeTimeCards)
            {
                timeCardsCard = new TimeCardsCard();
                timeCardsCard.CardRefreshed += CardRefreshed;
                MainLayout.Children.Add(timeCardsCard);
            }
            if (visible.Contains(Component.TimeOffRequests))
            {
                requestsCard = new TimeOffRequestsCard();
                requestsCard.CardRefreshed += CardRefreshed;
                MainLayout.Children.Add(requestsCard);
            }
            if (visible.Contains(Component.Rankings))
            {
                performanceCard = new PerformanceCard();
                performanceCard.CardRefreshed += CardRefreshed;
                MainLayout.Children.Add(performanceCard);
            }
            if (visible.Contains(Component.Messages))
            {
                messagesCard = new MessagesCard();
                messagesCard.CardRefreshed += CardRefreshed;
                MainLayout.Children.Add(messagesCard);
            }
            // Forms needs app version 4 or higher. Communication needs version 7 or higher and a
            // non-blank review prompt string.
            if (visible.Contains(Component.Forms) && App.Singleton.Version >= 4)
            {
                formsCard = new FormsCard();
                formsCard.CardRefreshed += CardRefreshed;
                MainLayout.Children.Add(formsCard);
            }
            if (visible.Contains(Component.Communication) && App.Singleton.Version >= 7 
                && !string.IsNullOrWhiteSpace(LanguageStrings.ESS_YouHaveCommunicationsToReview))
            {
                communicationCard = new CommunicationCard();
                communicationCard.CardRefreshed += CardRefreshed;
                MainLayout.Children.Add(communicationCard);
            }

            // Set after the properties above are filled so the XAML bindings resolve against this
            // page.
            BindingContext = this;

            // Not awaited: the clock loop runs alongside the rest of the page.
            SetupClock();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (firstLoad)
            {
                // From version 4 the profile picture replaces the old logo. Below version 4 the
                // whole profile-picture layout is hidden.
                if(App.Singleton.Version >= 4)
                {
                    if(App.Singleton.Employee.FileID > 0)
                    {
                        // Caching is turned off so the picture is fetched again from the URL
                        // rather than reused.
                        ProfileImage.Source = null;
                        ProfileImage.Source = new UriImageSource
                        {
                            Uri = new Uri(HelperMethods.ImageUrl(App.Singleton.Employee.FileID, true, 300)),
                            CachingEnabled = false
                        };
                    }
                    OldLogo.IsVisible = false;
                }
                else
                {
                    ProfileImageLayout.IsVisible = false;
                }

                firstLoad = false;
            }

            // Runs on every appearance, not only the first.
            Refresh();
        }

        /// <summary>
        /// ImageSource.FromStream takes a factory and calls it when the image loads, so the caller
        /// passes a function rather than an open stream.
        /// </summary>
        public void SetProfileImage(Func<System.IO.Stream> stream)
        {
            ProfileImage.Source = ImageSource.FromStream(stream);
        }

        void CardRefreshed(CardRefreshedEventArgs e)
        {
        }

        void Refreshing(object sender, EventArgs e)
        {
            Refresh();
        }

        void Refresh()
        {
            if (scheduleCard is not null)
            {
                scheduleCard.Refresh();
            }
            if (shiftExchangeCard is not null)
            {
                shiftExchangeCard.Refresh();
            }
            if (timeCardsCard is not null)
            {
                timeCardsCard.Refresh();
            }
            if (requestsCard is not null)
            {
                requestsCard.Refresh();
            }
            if (performanceCard is not null)
            {
                performanceCard.Refresh();
            }
            if (messagesCard is not null)
            {
                messagesCard.Refresh();
            }
            if (formsCard is not null)
            {
                formsCard.Refresh();
            }
            if (communicationCard is not null)
            {
                communicationCard.Refresh();
            }

            // Clears the pull-to-refresh indicator once every existing card's Refresh call has
            // returned.
            MainRefreshView.IsRefreshing = false;
        }

        async void LogoutClicked(object sender, EventArgs e)
        {
            // DisplayAlert returns true only for the Yes button, so logout happens only after
            // confirmation.
            if (await DisplayAlert("", App.Singleton.LanguageStrings.ESS_LogoutConfirmation, App.Singleton.LanguageStrings.All_Yes, App.Singleton.LanguageStrings.All_No))
                HelperMethods.LogOut();
        }

        /// <summary>
        /// Loops for as long as the app runs, updating the time and then waiting one second. The
        /// text is the current culture's short date plus its long time.
        /// </summary>
        async void SetupClock()
        {
            while (true)
            {
                now = DateTime.Now;
                NowTime = now.ToShortDateString() + " " + now.ToLongTimeString();

                await Task.Delay(1000);
            }
        }

        void EditProfileClicked(Object sender, EventArgs e)
        {
            // Shows the profile editor as a modal page. The push is not awaited.
            Navigation.PushModalAsync(new EmployeeProfile());
        }
    }
}
