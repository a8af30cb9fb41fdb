using System;
using System.Collections.Generic;
using System.Linq;
using ESSMobile.Components.Balances.Views;
using ESSMobile.Components.Breaks.Views;
using ESSMobile.Components.Communication.Views;
using ESSMobile.Components.DiscussionBoards.Views;
using ESSMobile.Components.Forms.Views;
using ESSMobile.Components.Landing.Views;
using ESSMobile.Components.Messages.Views;
using ESSMobile.Components.Notification.Views;
using ESSMobile.Components.Rankings.Views;
using ESSMobile.Components.Schedule.Views;
using ESSMobile.Components.ShiftExchange.Views;
using ESSMobile.Components.SoftClock.Views;
using ESSMobile.Components.Surveys.Views;
using ESSMobile.Components.TimeCards.Views;
using ESSMobile.Components.TimeOffRequests.Views;
using Xamarin.Forms;

namespace ESSMobile.Components.Foundation.Views
{
    /// <summary>
    /// The app's shell from Version 3 on: the landing page first, then a tab for each component
    /// the employee may see, each a MainPage with its own stack of views. Components past the
    /// bottom bar's room are listed on the More tab. App.Singleton.MainPage always holds the
    /// MainPage shown, so views that push onto it reach the current tab.
    /// </summary>
    public class MainTabbedPage : TabbedPage
    {
        /// <summary>
        /// The bottom navigation bar holds five items, the landing and More tabs included.
        /// </summary>
        private const int MAX_TABS = 5;

        private readonly Dictionary<Component, MainPage> pages = new Dictionary<Component, MainPage>();
        private readonly MorePage morePage;

        public MainTabbedPage()
        {
            Children.Add(new NewLandingPage { IconImageSource = "homeIcon.png" });

            var components = App.Singleton.Employee.ESSVisibleTabs?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(tab => (Component)int.Parse(tab.Trim()))
                .Where(component => component != Component.LandingPage && GetIcon(component) != null)
                .Distinct().ToList() ?? new List<Component>();

            foreach (var component in components)
            {
                // A tab's first view has nothing to go back to.
                var view = CreateView(component);
                view.SetBackButtonVisible(false);
                pages[component] = new MainPage(view) { Title = GetTitle(component), IconImageSource = GetIcon(component) };
            }

            int tabs = components.Count + 1 > MAX_TABS ? MAX_TABS - 2 : components.Count;
            foreach (var component in components.Take(tabs))
            {
                Children.Add(pages[component]);
            }

            if (components.Count > tabs)
            {
                morePage = new MorePage(components.Skip(tabs).Select(c => pages[c]).ToList()) { Title = App.Singleton.LanguageStrings.All_More };
                Children.Add(morePage);
            }

            CurrentPageChanged += (s, e) => UpdateCurrentMainPage();

            // Tapping the tab shown again goes back to its first view; at the first view of a More
            // component, the More list comes back in the last tab. The shell of an earlier login
            // stays subscribed until it is collected, and lets the tap be.
            MessagingCenter.Subscribe<object>(this, "TabClicked", (sender) =>
            {
                if (App.Singleton.MainTabbedPage != this)
                    return;
                if (morePage != null && !Children.Contains(morePage) && CurrentPage == Children[Children.Count - 1] && App.Singleton.MainPage.NavigationStack.Count == 1)
                {
                    Children[Children.Count - 1] = morePage;
                    CurrentPage = morePage;
                }
                else
                {
                    PopToRoot(App.Singleton.MainPage);
                }
            });
        }

        /// <summary>
        /// Shows the tab or More entry of the component; the landing page for LandingPage.
        /// </summary>
        public void CardClicked(Component component)
        {
            if (component == Component.LandingPage || !pages.ContainsKey(component))
            {
                CurrentPage = Children[0];
                return;
            }

            ShowPage(pages[component]);
        }

        /// <summary>
        /// Opens the schedule at the week that starts on the date.
        /// </summary>
        public void ScheduleClicked(DateTime weekStartingDate)
        {
            if (!pages.ContainsKey(Component.Schedule))
                return;

            var page = pages[Component.Schedule];
            ShowPage(page);
            page.PushView(new SchedulePage(weekStartingDate));
        }

        /// <summary>
        /// Pushes the view onto the tab shown.
        /// </summary>
        public void PushView(BaseContentView view)
        {
            App.Singleton.MainPage?.PushView(view);
        }

        public void BackClicked()
        {
            App.Singleton.MainPage?.PopView();
        }

        /// <summary>
        /// Shows a component picked on the More page in place of the list.
        /// </summary>
        public void MoreComponentChanged(MainPage page)
        {
            ShowPage(page);
        }

        /// <summary>
        /// The first view of type T on any tab's stack, or null.
        /// </summary>
        public T FindPage<T>() where T : BaseContentView
        {
            return pages.Values.SelectMany(page => page.NavigationStack).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The tab whose first view is of the given type, or null.
        /// </summary>
        public MainPage GetPageFromType(Type type)
        {
            return pages.Values.FirstOrDefault(page => page.NavigationStack.Count > 0 && type.IsInstanceOfType(page.NavigationStack[0]));
        }

        private void ShowPage(MainPage page)
        {
            if (Children.Contains(page))
            {
                CurrentPage = page;
            }
            else
            {
                // A More component takes the last tab, where the More list or the component
                // picked before it stood.
                Children[Children.Count - 1] = page;
                CurrentPage = page;
            }

            UpdateCurrentMainPage();
        }

        private void UpdateCurrentMainPage()
        {
            if (CurrentPage is MainPage page)
            {
                App.Singleton.MainPage = page;
            }
        }

        private static void PopToRoot(MainPage page)
        {
            while (page != null && page.NavigationStack.Count > 1)
            {
                page.PopView();
            }
        }

        private static BaseContentView CreateView(Component component)
        {
            switch (component)
            {
                case Component.Schedule: return new SchedulePage(DateTime.Today);
                case Component.TimeCards: return new TimeCardPage();
                case Component.TimeOffRequests: return new TimeOffRequestPage();
                case Component.SoftClock: return new SoftClockPage();
                case Component.Balances: return new BalanceView();
                case Component.ShiftExchange: return new ShiftExchangePage(false);
                case Component.Notifications: return new NotificationPage();
                case Component.Rankings: return new RankingsLandingPage();
                case Component.Messages: return new MessagesPage();
                case Component.Breaks: return new BreaksPage();
                case Component.Forms: return new FormsPage();
                case Component.Surveys: return new SurveysLandingPage();
                case Component.DiscussionBoards: return new DiscussionBoardsLandingPage();
                case Component.Communication: return new CommunicationLandingPage();
                default: return null;
            }
        }

        private static string GetTitle(Component component)
        {
            var ls = App.Singleton.LanguageStrings;
            switch (component)
            {
                case Component.Schedule: return ls.ESS_Schedule;
                case Component.TimeCards: return ls.ESS_TimeCards;
                case Component.TimeOffRequests: return ls.ESS_Request;
                case Component.SoftClock: return ls.ESS_Clock;
                case Component.Balances: return ls.ESS_Balances;
                case Component.ShiftExchange: return ls.ESS_ShiftExchange;
                case Component.Notifications: return ls.All_Notification;
                case Component.Rankings: return ls.ESS_Performance;
                case Component.Messages: return ls.AtAGlance_Messages;
                case Component.Breaks: return ls.ESS_Breaks;
                case Component.Forms: return ls.ESS_Forms;
                case Component.Surveys: return ls.ESS_Surveys;
                case Component.DiscussionBoards: return ls.DiscussionBoards_DiscussionBoards;
                case Component.Communication: return ls.Administration_Communication;
                default: return component.ToString();
            }
        }

        private static string GetIcon(Component component)
        {
            switch (component)
            {
                case Component.Schedule: return "schedule.svg";
                case Component.TimeCards: return "timeCard.svg";
                case Component.TimeOffRequests: return "request.svg";
                case Component.SoftClock: return "clock.svg";
                case Component.Balances: return "balances.svg";
                case Component.ShiftExchange: return "shiftExchange.svg";
                case Component.Notifications: return "notifications.svg";
                case Component.Rankings: return "rankings.svg";
                case Component.Messages: return "messages.svg";
                case Component.Breaks: return "breaks.svg";
                case Component.Forms: return "formsIcon.svg";
                case Component.Surveys: return "survey.svg";
                case Component.DiscussionBoards: return "message.svg";
                case Component.Communication: return "communicationsIcon.svg";
                default: return null;
            }
        }
    }
}
