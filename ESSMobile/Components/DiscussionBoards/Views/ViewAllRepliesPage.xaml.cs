/*
 * Shows a single discussion post with its replies. Each time the page appears, it loads the
 * replies for the current employee's session and wraps the post in a one-post board. Because the
 * page is its own binding context, assigning that board refreshes the view.
 */
using System;
using ESSMobile.Classes;
using ESSMobile.Controls;
using ESSMobile.Managers;
using DORLALIA.Services.Foundation.DiscussionBoards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.DiscussionBoards.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewAllRepliesPage : ContentPage {
        private DiscussionBoard discussionBoard;
        private readonly DiscussionBoardPost post;

        public DiscussionBoard DiscussionBoard {
            get {
                return discussionBoard;
            }
            set {
                this.discussionBoard = value;
                // This notification is what makes the bound view take up each new board.
                OnPropertyChanged(nameof(DiscussionBoard));
            }
        }

        public ViewAllRepliesPage() {
            InitializeComponent();
        }

        public ViewAllRepliesPage(DiscussionBoardPost post) {
            InitializeComponent();
            this.post = post;
            this.BindingContext = this;
        }

        protected override async void OnAppearing() {
            base.OnAppearing();

            try {
                HelperMethods.ShowBusyIndicator();

                // The replies are fetched again on every appearance, overwriting the post's
                // previous list.
                post.Replies = await DiscussionBoardManagerProxy.GetDiscussionBoardReplies(App.Singleton.Employee.Session, null, post.DiscussionBoardPostID, App.Singleton.Employee.EmployeeID);

                // The board holds only this post, so the view shows one thread.
                this.DiscussionBoard = new DiscussionBoard{ Posts = new System.Collections.Generic.List<DiscussionBoardPost> { post } };

                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException exe) {
                // Only session failures are caught here; any other exception propagates.
                HelperMethods.HandleBadSession(exe);
            }
        }
    }
}
