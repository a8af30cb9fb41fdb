/*
 * Shows the employee's messages as a landing card with a carousel and a one-based "current of
 * total" counter. Refresh fetches the list through the messages proxy, publishes it to the
 * bindings and reports through RefreshCompleted whether any messages exist. Deleting a message
 * asks the server to remove it and then calls Refresh again. Carousel position changes keep
 * CurrentMessage in step, the previous and next buttons scroll within the list's bounds, and a tap
 * shows the full text of the current message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ESS.services.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesCard : BaseCard
    {
        public MessagesCard()
        {   
            // The XAML bindings resolve against this card's own properties, such as Messages,
            // MessageCount and CurrentMessage.
            BindingContext = this;
            InitializeComponent();

            ComponentName = LanguageStrings.AtAGlance_Messages;
            SetIconImageSource("messagesIconLGBlack.png");
            ArrowVisible = false;
        }

        private List<EmployeeMessage> messages;
        public List<EmployeeMessage> Messages
        {
            get { return this.messages; }
            set
            {
                this.messages = value;
                OnPropertyChanged("Messages");
            }
        }

        /// <summary>
        /// Has no setter and is derived from the list, giving 0 for null, so any code that replaces
        /// the list must raise its change notification by hand.
        /// </summary>
        public int MessageCount
        {
            get { return this.messages == null ? 0 : this.messages.Count; }
        }

        /// <summary>
        /// One-based position shown to the user, with 0 meaning no message.
        /// </summary>
        private int currentMessage;
        public int CurrentMessage
        {
            get { return this.currentMessage; }
            set
            {
                this.currentMessage = value;
                OnPropertyChanged("CurrentMessage");
            }
        }

        public override async void Refresh()
        {
            try
            {
                base.Refresh();

                HelperMethods.ShowBusyIndicator();
                
                this.Messages = await Managers.MessagesManagerProxy.GetEmployeeMessagesForESS(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);

                // The counter is raised on every load, so it falls to 0 / 0 once the last message
                // is deleted.
                OnPropertyChanged("MessageCount");
                // Resetting to 0 before the check means a null or empty result leaves no stale
                // position, while a non-empty list starts at 1, the carousel's first item.
                this.CurrentMessage = 0;
                if (this.messages != null && this.messages.Count > 0)
                {
                    this.CurrentMessage = 1;

                    RefreshCompleted(this, true);
                }
                else
                    RefreshCompleted(this, false);

                HelperMethods.HideBusyIndicator();
            }
            catch (Classes.BadSessionException badSessionException)
            {
                HelperMethods.HandleBadSession(badSessionException);
            }
        }

        private async void DeleteMessageClicked(object sender, EventArgs e)
        {
            var message = (sender as BindableObject).BindingContext as EmployeeMessage;
            if (message != null)
            {
                try
                {
                    // The list is reloaded from the server, not edited locally, so the count and
                    // carousel reflect the server's state.
                    await Managers.MessagesManagerProxy.DeleteEmployeeMessage(App.Singleton.Employee.Session, message.EmployeeMessageID);
                    this.Refresh();
                }
                catch (Classes.BadSessionException badSessionException)
                {
                    HelperMethods.HandleBadSession(badSessionException);
                }
            }
        }

        protected override void CardClicked()
        {
            base.CardClicked();

            // Hands the Messages component to the main tabbed page, which handles the navigation.
            App.Singleton.MainTabbedPage.CardClicked(Component.Messages);
        }

        private void CarouselView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            var message = e.CurrentItem as EmployeeMessage;
            if (message != null)
                this.CurrentMessage = this.Messages.IndexOf(message) + 1;
        }

        private void PreviousMessage(object sender, EventArgs e)
        {
            // A Position of -1 means there is no current item, and 0 means the first item, so
            // neither case scrolls back.
            if (MessagesView.Position != -1 && MessagesView.Position > 0)
                MessagesView.ScrollTo(MessagesView.Position - 1, -1, ScrollToPosition.MakeVisible, true);
        }

        private void NextMessage(object sender, EventArgs e)
        {
            // With 5 messages the positions run from 0 to 4, so at position 4 the button does
            // nothing.
            if (MessagesView.Position != -1 && MessagesView.Position < this.Messages.Count - 1)
                MessagesView.ScrollTo(MessagesView.Position + 1, -1, ScrollToPosition.MakeVisible, true);
        }

        private async void MessageTapped(object sender, EventArgs e)
        {
            // Shows the whole text of the carousel's current item in an alert with an empty title.
            var message = MessagesView.CurrentItem as EmployeeMessage;
            if (message != null)
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("", message.Message, LanguageStrings.All_Close);
            
        }
    }
}
