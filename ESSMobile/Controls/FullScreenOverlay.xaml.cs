/*
 * Shows a modal full-screen message page with a title, one or two message lines and a single
 * button, and lets callers await its dismissal. Each static Show overload builds the page, pushes
 * it modally onto the main page's navigation, then awaits WaitForOK. WaitForOK polls the accepted
 * flag. Tapping the button sets the flag and pops the modal, and the back button sets it as well.
 * The flag is never reset, so an overlay instance is meant to be shown and awaited once.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullScreenOverlay : ContentPage
    {
        /// <summary>
        /// Shared between the button handler, OnBackButtonPressed and the polling loop in
        /// WaitForOK.
        /// </summary>
        bool accepted = false;

        public string Title
        {
            get { return TitleLabel.Text; }
            set { TitleLabel.Text = value; }
        }

        public string Message
        {
            get { return MessageLabel.Text; }
            set { MessageLabel.Text = value; }
        }

        public string MessageTwo
        {
            get { return MessageLineTwoLabel.Text; }
            set { MessageLineTwoLabel.Text = value; }
        }

        public string ButtonText
        {
            get { return OKButton.Text; }
            set { OKButton.Text = value; }
        }

        public bool MessageLineTwoLabelVisible
        {
            get { return MessageLineTwoLabel.IsVisible; }
            set { MessageLineTwoLabel.IsVisible = value; }
        }

        public FullScreenOverlay()
        {
            InitializeComponent();

            // The flag is set before popping, so the waiting Show can resume without waiting for
            // the pop to finish.
            OKButton.Clicked += async (sender, e) =>
            {
                accepted = true;
                await Application.Current.MainPage.Navigation.PopModalAsync();
            };
        }

        protected override bool OnBackButtonPressed()
        {
            // The hardware back button dismisses the overlay too, so release the waiting task.
            accepted = true;
            return base.OnBackButtonPressed();
        }

        public static async Task Show(string title, string message, string ok = null)
        {
            // A null ok falls back to the app's localized OK text, and the second message line
            // stays hidden.
            var overlay = new FullScreenOverlay
            {
                Title = title,
                Message = message,
                ButtonText = ok ?? App.Singleton.LanguageStrings.All_OK,
                MessageLineTwoLabelVisible = false
            };
            await Application.Current.MainPage.Navigation.PushModalAsync(overlay);

            await overlay.WaitForOK();
        }

        public static async Task Show(string title, string lineOne, string lineTwo, string ok = null)
        {
            // Same flow as the single-line overload, but fills and shows the second message label.
            var overlay = new FullScreenOverlay
            {
                Title = title,
                Message = lineOne,
                ButtonText = ok ?? App.Singleton.LanguageStrings.All_OK,
                MessageTwo = lineTwo,
                MessageLineTwoLabelVisible = true
            };
            await Application.Current.MainPage.Navigation.PushModalAsync(overlay);

            await overlay.WaitForOK();
        }

        /// <summary>
        /// Checks the flag every 10 ms and completes only after the button has been tapped or the
        /// back button pressed.
        /// </summary>
        internal async Task WaitForOK()
        {
            // Polling inside Task.Run keeps the caller's thread free, and the delay stops the loop
            // from spinning.
            await Task.Run(async () =>
            {
                while (!this.accepted)
                {
                    await Task.Delay(10);
                }
            });
        }
    }
}
