/*
 * Lists saved initialization servers and lets the user add one by scanning a QR code, choose one
 * to continue to login, or delete one. The page is its own binding context, so the XAML list reads
 * InitServers and each row's delete action goes through DeleteClickedCommand. Scanning and
 * selecting both store the server URL, set it on App.Singleton and then await the version. Only if
 * that succeeds is the main page replaced by LoginPage; otherwise the URL is cleared and an error
 * is shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ESSMobile.Classes;
using ESSMobile.Interfaces;
using ESSMobile.Managers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Login.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitializationPage : ContentPage
    {
        public ICommand DeleteClickedCommand
        {
            get
            {
                // A new Command is built on each read, and it passes the row's InitServer to
                // DeleteClicked.
                return new Command<InitServer>(DeleteClicked);
            }
        }

        public ObservableCollection<InitServer> InitServers
        {
            get;
            set;
        }
        
        public InitializationPage()
        {
            // The collection exists before the binding context is set, so the list binds to this
            // instance. Later Add and Remove calls reach the list through change notifications.
            InitServers = new ObservableCollection<InitServer>();
            InitializeComponent();
            BindingContext = this;
            GetInitServers();
        }

        private void GetInitServers()
        {
            foreach(var server in DataHelper.GetInitializations())
            {
                InitServers.Add(server);
            }

            // One of the two layouts is made visible here, and nothing in this class switches them
            // later when servers are added or deleted.
            if(InitServers.Count == 0)
            {
                NoServersLayout.IsVisible = true;
            }
            else
            {
                ServersListLayout.IsVisible = true;
            }
        }

        private async void ScanClicked(object sender, EventArgs e)
        {
            try
            {
                InitServer server = null;

                var QRScanner = DependencyService.Get<IQRCodeScanner>();
                var scanResult = await QRScanner.ScanAsync();

                var isValid = false;

                if (scanResult != null)
                {
                    // A valid code has three '|'-separated fields: a marker that must equal
                    // "fenbero", the display name, and the server URL.
                    var values = scanResult.Split('|');
                    if (values.Length == 3 && ((values[2].ToLower()).Contains("/ess") || values[2].ToLower().EndsWith("/ess.dev/") || values[2].ToLower().EndsWith("servicesx/") || values[2].ToLower().EndsWith("services/") || values[2].ToLower().EndsWith("service/")))
                    {
                        if (values[0] == "fenbero")
                        {
                            server = new InitServer { Name = values[1], URL = values[2] };
                            // A URL without "/ESS", such as one ending in "services/", is passed
                            // through ServiceManager.FixServerURL before saving. Other URLs are
                            // saved unchanged.
                            if (!server.URL.ToUpper().Contains("/ESS") && !server.URL.ToUpper().EndsWith("/ESS.DEV/"))
                                server.URL = await ServiceManager.FixServerURL(server.URL);
                            // The server is added to InitServers below only when this save returns
                            // true.
                            if (DataHelper.SaveInitServer(server))
                            {
                                isValid = true;
                            }
                        }
                    }
                    else
                    {
                        HelperMethods.DisplayAlert("", "The QR code scanned was invalid. Please contact your manager.");
                        return;
                    }
                }

                // This branch is also skipped when the scan returns null or the marker differs,
                // and only a failed save shows the "Already Initialized" alert.
                if (isValid && server != null)
                {
                    InitServers.Add(server);
                    DataHelper.SaveCurrentURL(server.URL);
                    App.Singleton.URL = server.URL;
                    // The catch only sets hasError. The cleanup, which awaits an alert, runs after
                    // the try block when hasError is 1.
                    var hasError = 0;
                    try
                    {
                        App.Singleton.Version = await FoundationManager.Instance.GetVersion();
                        Application.Current.MainPage = new LoginPage();
                    }
                    catch
                    {
                        hasError = 1;
                    }

                    switch (hasError)
                    {
                        case 1:
                            App.Singleton.URL = null;
                            // This removes the saved entry, but the server added to InitServers
                            // above stays in the displayed list.
                            DataHelper.RemoveInitServer(new InitServer { URL = server.URL });
                            await DisplayAlert("Error", "Unable to reach the server. Please try again or contact your manager", "Close");
                            HelperMethods.HideBusyIndicator();
                            return;
                    }
                }
                else if (server != null)
                {
                    await DisplayAlert("", "This Account is Already Initialized", "Close");
                }
                else if (scanResult != null)
                {
                    HelperMethods.DisplayAlert("", "The QR code scanned was invalid. Please contact your manager.");
                }
            }
            catch (Exception)
            {
                // Any exception from the scanner lookup, the scan or the steps above ends here
                // with a generic alert.
                HelperMethods.DisplayAlert("", "Something went wrong while scanning the QR code, please try again.");
            }
        }

        async void ServerSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The URL is saved and set on App.Singleton before GetVersion is awaited.
            var serverURL = (e.SelectedItem as InitServer).URL;
            DataHelper.SaveCurrentURL(serverURL);
            App.Singleton.URL = serverURL;
            try
            {
                App.Singleton.Version = await FoundationManager.Instance.GetVersion();
                Application.Current.MainPage = new LoginPage();
            }
            catch
            {
                // On failure only App.Singleton.URL is cleared. The URL stored by SaveCurrentURL
                // above is left as it was.
                App.Singleton.URL = null;
                await DisplayAlert("Error", "Unable to reach the server. Please try again or contact your manager", "Close");
                HelperMethods.HideBusyIndicator();
                return;
            }
        }

        async void DeleteClicked(InitServer server)
        {
            // Deletion happens only after the user answers Yes. The server is then removed from
            // both the bound list and storage.
            var result = await DisplayAlert("", $"Are you sure you want to delete {server.Name}?", "Yes", "No");
            if(result)
            {
                InitServers.Remove(server);
                DataHelper.RemoveInitServer(server);
            }
        }
    }
}
