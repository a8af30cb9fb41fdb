/*
 * Plays a video that needs a bearer token, picking a player by platform. On iOS the constructor
 * gives the native media player an authorization header and the source. On Android, OnAppearing
 * reads an HTML asset, swaps its placeholder for a script that hands the same source and token to
 * a web player, and shows the web view. Tapping shows the header for a few seconds, and closing
 * pops the modal page.
 */
using ESSMobile.Interfaces;
using Xamarin.Forms;
using System;
using Xamarin.Forms.Xaml;
using System.Text;
using System.Web;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
namespace ESSMobile.Components.DiscussionBoards.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VideoPage : ContentPage
	{
        /// <summary>
        /// Kept because the Android player is built later in OnAppearing rather than in the
        /// constructor.
        /// </summary>
        readonly string accessToken;
        readonly string source;
        public VideoPage()
        {
            InitializeComponent();
            BindingContext = this;
        }
		public VideoPage (string accessToken, string source)
		{
            this.accessToken = accessToken;
            this.source = source;
            InitializeComponent();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            if (Device.RuntimePlatform == Device.iOS)
            {
                MediaPlayer.HttpHeaders.Add("Authorization", "Bearer=" + accessToken );
                MediaPlayer.Source = new Uri(source);
                MediaPlayer.IsVisible = true;
            }
            BindingContext = this;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The indicator spans the awaited asset read on Android; on iOS it is hidden again
            // straight away.
            HelperMethods.ShowBusyIndicator();
            if (Device.RuntimePlatform == Device.Android)
            {
                var fileContent = new StringBuilder(await DependencyService.Get<IAssetHelper>() .ReadAssetAsync("videoPlayer.html"));
                // JavaScriptStringEncode escapes quotes and backslashes so the source and token
                // stay inside the single-quoted script literals.
                fileContent.Replace("SCRIPT_PLACEHOLDER", "amp('video1').src([{src: '" + HttpUtility.JavaScriptStringEncode(source) + "',"
                                      + "type: 'application/dash+xml',"
                                      + "protectionInfo: [{"
                                      + "type: 'AES',"
                                      + "authenticationToken:'Bearer=" + HttpUtility.JavaScriptStringEncode(accessToken) + "',"
                                      + "},],},]);");
                WebPlayer.Source = new HtmlWebViewSource() { Html = fileContent.ToString() };
                WebPlayer.IsVisible = true;
            }
            HelperMethods.HideBusyIndicator();
        }
        async void VideoTapped(object sender, EventArgs e)
        {
            await Header.FadeTo(1);
            // The header stays fully shown for three seconds before fading out again.
            await System.Threading.Tasks.Task.Delay(3000);
            await Header.FadeTo(0);
        }
        async void CloseClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
