/*
 * Code-behind for a landing view that takes a localized title, binds to itself and turns each tap
 * into navigation. The performance handler pushes its page through the app singleton's tabbed or
 * main page, chosen by version. The leaderboard, streaks and rankings handlers each open a new
 * page modally on this view's own Navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RankingsLandingPage : BaseContentView
    {
        public RankingsLandingPage()
        {
            // Title is set before the XAML is loaded and before the binding context is assigned.
            InitializeVariables();
            InitializeComponent();
            // The view is its own binding context, so XAML bindings resolve against its
            // properties, such as Title.
            BindingContext = this;
        }


        void InitializeVariables()
        {
            Title = LanguageStrings.ESS_Performance;

        }
        #region Performance
        void PerformanceClicked(object sender, EventArgs e)

        {


            // Version 3 or higher pushes on the tabbed main page, while a lower version, such as
            // 2, pushes on MainPage.
            if (App.Singleton.Version >= 3)
            {
                App.Singleton.MainTabbedPage.PushView(new PerformancePage());

            }
            else
            {
                App.Singleton.MainPage.PushView(new PerformancePage());

            }
        }
        #endregion

        #region Leaderbaord
        /// <summary>
        /// Leaderboards the clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void LeaderboardClicked(object sender, EventArgs e)
        {


            // The modal push is not awaited, so the handler returns before the page appears.
            Navigation.PushModalAsync(new LeaderboardPage());

        }
        #endregion

        #region Streaks
        /// <summary>
        /// Opens the streaks page.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void StreaksClicked(object sender, EventArgs e)
        {


            // Each tap creates a new streaks page, so repeated taps can stack several modals.
            Navigation.PushModalAsync(new StreaksPage());

        }
        #endregion

        #region Rankings
        /// <summary>
        /// Opens the rankings page.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void RankingsClicked(object sender, EventArgs e)
        {


            // As with the other modal handlers, the push task is not awaited.
            Navigation.PushModalAsync(new RankingsPage());

        }
        #endregion
    }
}
