/*
 * Hosts the main shell page, which shows the signed-in employee's name, number and store, a clock
 * refreshed about every second, and one content area. That area displays the last view of a list
 * used as a navigation stack. Push, pop, back and home calls change the list and then call
 * ShowTopPage, which swaps that view in and runs its OnAppearing. For app versions below 3, the
 * parameterless constructor also posts the device's push token to a remote endpoint and keeps it
 * in application properties so an unchanged token is not sent again.
 */
using ESSMobile.Components.Landing.Views;
using ESSMobile.Controls;
using ESSMobile.Helpers;
using ESSMobile.Interfaces;
using ESSMobile.Managers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace ESSMobile.Components.Foundation.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {      
        
        public string IconImageSourceString { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeNumber { get; set; }
        public string StoreCodeName { get; set; }
        /// <summary>
        /// The last element is the visible view, and index 0 is the base view that HomeClicked
        /// returns to.
        /// </summary>
        public List<BaseContentView> NavigationStack { get; private set; }
        private DateTime now = DateTime.Now;
        private String nowTime;
        /// <summary>
        /// Raises a change notification because this page is its own binding context, so the bound
        /// clock text refreshes on every tick.
        /// </summary>
        public String NowTime
        {
            get { return nowTime; }
            set
            {
                nowTime = value; OnPropertyChanged("NowTime");
            }
        }


        public MainPage()
        {
            Page.SetUseSafeArea(On<iOS>(), true);
            EmployeeName = App.Singleton.Employee.Name;
            EmployeeNumber = App.Singleton.Employee.EmployeeNumber;
            StoreCodeName = App.Singleton.Employee.StoreCodeName;

            // Push registration runs only in this constructor and only below version 3. It is
            // skipped on an iOS simulator and still goes ahead when no IIOsHelper is registered.
            if (App.Singleton.Version < 3)
            {
                var iosHelper = DependencyService.Get<IIOsHelper>();

                if(iosHelper == null || !iosHelper.IsSimulator())
                {
                    RegisterDeviceForPushNotifications();
                }
            }

            InitializeComponent();
            InitializeNavigation();
            // The employee properties raise no change notification, so they are assigned before
            // the binding context is set.
            BindingContext = this;
            SetupClock();
        }

        /// <summary>
        /// Uses the given view as the base of the stack instead of the landing page, and never
        /// registers for push notifications.
        /// </summary>
        public MainPage(BaseContentView mainView)
        {
            Page.SetUseSafeArea(On<iOS>(), true);
            EmployeeName = App.Singleton.Employee.Name;
            EmployeeNumber = App.Singleton.Employee.EmployeeNumber;
            StoreCodeName = App.Singleton.Employee.StoreCodeName;
            InitializeComponent();
            InitializeNavigation(mainView);
            BindingContext = this;
            SetupClock();
        }

        private async void RegisterDeviceForPushNotifications()
        {
            var notHelper = DependencyService.Get<INotificationHelper>();
            var deviceToken = notHelper.GetDeviceID();

            // Registers only when the token differs from the one stored in Properties, so an
            // unchanged device sends no request. The stored value is updated before the request
            // and removed again when the post fails, so the next start retries it.
            if (!Application.Current.Properties.ContainsKey("DeviceID") || (String)Application.Current.Properties["DeviceID"] != deviceToken)
            {
                if (Application.Current.Properties.ContainsKey("DeviceID"))
                    Application.Current.Properties["DeviceID"] = deviceToken;
                else
                    Application.Current.Properties.Add("DeviceID", deviceToken);

                var data = new
                {
                    ClientPrefix = App.Singleton.SystemOptions.ClientPrefix,
                    EmployeeId = App.Singleton.Employee.EmployeeID,
                    SourceType = notHelper.GetDeviceType(),
                    DeviceToken = deviceToken
                };

                var json = JsonConvert.SerializeObject(data);
                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                var url = "https://pushprovider.example/AddDevice";
                HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url) { Content = httpContent };
                httpRequestMessage.Headers.Add("Authorization", "Basic " + "<BASIC_AUTH_CREDENTIALS>");
                httpRequestMessage.Headers.Add("Ocp-Apim-Subscription-Key", "<SUBSCRIPTION_KEY>");
                // A refused post fails like a network error; the response body is read but not inspected.
                try
                {
                    var response = await (await ServiceManager.Client.SendAsync(httpRequestMessage)).EnsureSuccessStatusCode().Content.ReadAsStringAsync();
                }
                catch (Exception)
                {
                    Application.Current.Properties.Remove("DeviceID");
                }
            }
        }

        private void InitializeNavigation()
        {
            NavigationStack = new List<BaseContentView>();
            App.Singleton.LandingPage = new LandingPage();
            NavigationStack.Add(App.Singleton.LandingPage);
            ShowTopPage();
        }

        private void InitializeNavigation(BaseContentView mainView)
        {
            NavigationStack = new List<BaseContentView>();
            // The landing page is still created and stored on the singleton, even though mainView
            // becomes the stack base instead.
            App.Singleton.LandingPage = new LandingPage();
            NavigationStack.Add(mainView);
            ShowTopPage();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Shows the top view again, so its OnAppearing runs each time this page reappears.
            ShowTopPage();
        }

        void ShowTopPage()
        {
            if (NavigationStack != null && NavigationStack.Count > 0)
            {
                var view = NavigationStack.Last();
                MainContentView.Content = view;
                view.OnAppearing();

                // Time cards are reloaded each time that page becomes the top view, including on
                // return through a pop or back.
                if (view is TimeCards.Views.TimeCardPage)
                    ((TimeCards.Views.TimeCardPage)view).GetTimeCards();
            }
        }

        public void BackClicked()
        {
            // Removes the top view with no count check, so the stack must hold at least one view.
            // If the only view is removed, ShowTopPage has nothing to show and the old content
            // stays on screen.
            NavigationStack.RemoveAt(NavigationStack.Count - 1);
            ShowTopPage();
        }

        public void PushView(BaseContentView view)
        {
            NavigationStack.Add(view);
            ShowTopPage();
        }

        public void PopView()
        {
            // Keeps the base view, so with one view on the stack the call does nothing.
            if(NavigationStack != null && NavigationStack.Count > 1)
            {
                NavigationStack.RemoveAt(NavigationStack.Count - 1);
                ShowTopPage();
            }
        }

        private void HomeClicked(object sender, EventArgs e)
        {
            // From version 3 on, the tabbed page handles going home and this stack is left as it
            // is.
            if (App.Singleton.Version >= 3)
            {
                App.Singleton.MainTabbedPage.CardClicked(Component.LandingPage);
                return;
            }           
            if (NavigationStack != null && NavigationStack.Count > 1)
            {
                // Drops everything above index 0. For example, a stack of 4 views loses 3 and
                // shows the base view.
                NavigationStack.RemoveRange(1, NavigationStack.Count - 1);
                ShowTopPage();
            }
        }

        private async void LogoutClicked(object sender, EventArgs e)
        {
            // Logs out only when the user picks the yes button.
            if (await DisplayAlert("", App.Singleton.LanguageStrings.ESS_LogoutConfirmation, App.Singleton.LanguageStrings.All_Yes, App.Singleton.LanguageStrings.All_No))
            {
                HelperMethods.LogOut();
            }
        }
        
        /// <summary>
        /// Starts the clock loop without waiting on it, so the constructor returns at once.
        /// </summary>
        private async void SetupClock()
        {
            await SetClockTime();
        }

        private async Task SetClockTime()
        {
            // Loops for as long as the page exists and updates NowTime about once a second. The
            // await lets other work run between ticks instead of holding the UI thread.
            while (true)
            {
                now = DateTime.Now;
                NowTime = now.ToShortDateString() + " " + now.ToLongTimeString();
                await Task.Delay(1000);
            }        
        }
    }
}
