/*
 * Builds the landing screen's tile menu: each time the view appears it fetches the employee's
 * notification and message counts, then rebuilds a three-column grid of icon tiles from the
 * comma-separated component codes in App.Singleton.Employee.ESSVisibleTabs. Each tile is an
 * AbsoluteLayout holding an SVG icon and caption, plus a count bubble for messages and
 * notifications when the count is above zero. Tapping an icon runs a matching handler that pushes
 * that feature's view onto App.Singleton.MainPage. OnSizeAllocated keeps tile sizes tied to the
 * current width. It uses the same formula Refresh uses when it creates tiles.
 */
using ESSMobile.Classes;
using ESSMobile.Components.Balances.Views;
using ESSMobile.Components.Breaks.Views;
using ESSMobile.Components.Communication.Views;
using ESSMobile.Components.Forms.Views;
using ESSMobile.Components.Messages.Views;
using ESSMobile.Components.Notification.Views;
using ESSMobile.Components.Rankings.Views;
using ESSMobile.Components.Schedule.Views;
using ESSMobile.Components.ShiftExchange.Views;
using ESSMobile.Components.SoftClock.Views;
using ESSMobile.Components.TimeCards.Views;
using ESSMobile.Components.TimeOffRequests.Views;
using ESSMobile.Managers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingPage : BaseContentView
    {
        /// <summary>
        /// Cached counts from the last Refresh; they decide both the bubble text and whether the
        /// bubble is added at all.
        /// </summary>
        int notificationCount = 0;
        int messageCount = 0;

        /// <summary>
        /// Guards CalendarHelper initialisation so it runs on the first appearance only, not on
        /// every return to this view.
        /// </summary>
        private bool firstLoad = true;
        public LandingPage()
        {
            InitializeComponent();
            HeaderVisible = false;
        }

        /// <summary>
        /// Resizes existing tiles whenever the view gets a new size, using the same formula as
        /// Refresh. For example, a width of 360 gives tiles 120 wide and 155 high. The cast in the
        /// foreach relies on every child being an AbsoluteLayout, which holds for the tiles Refresh
        /// adds.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (ButtonLayout != null && ButtonLayout.Children != null && ButtonLayout.Children.Count > 0)
            {
                foreach(AbsoluteLayout child in ButtonLayout.Children)
                {
                    child.WidthRequest = Width / 3;
                    child.HeightRequest = Width / 3 + 35;
                }
            }
        }

        /// <summary>
        /// async void because it overrides a void lifecycle method; Refresh is awaited so
        /// initialisation always precedes the first rebuild.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            if(firstLoad)
            {
                CalendarHelper.Current.Init();
                firstLoad = false;
            }

            await Refresh();
        }

        /// <summary>
        /// Rebuilds all tiles from scratch on every call. Both counts are awaited before
        /// ButtonLayout is cleared, so the previous tiles stay on screen while the server calls
        /// run. A BadSessionException from either call, or from the loop, skips the rebuild and
        /// goes to HandleBadSession.
        /// </summary>
        async Task Refresh()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();
                notificationCount = await MainPageManagerProxy.GetNotificationCount(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);
                messageCount = await MainPageManagerProxy.GetMessagesCount(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);
                ButtonLayout.Children.Clear();

                // Grid position of the next tile; only tiles that are actually added advance it.
                int column = 0;
                int row = 0;

                // Each comma-separated entry is parsed as an integer and cast to the Component
                // enum, in the listed order, which becomes the on-screen order. Codes with no
                // matching case fall to default and produce no tile.
                foreach (Component component in App.Singleton.Employee.ESSVisibleTabs.Split(',').Select(x => Convert.ToInt32(x)))
                {
                    AbsoluteLayout buttonContainer = new Xamarin.Forms.AbsoluteLayout
                    {
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                        VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                        HeightRequest = Width / 3 + 35
                    };

                    StackLayout imageStackLayout = new StackLayout()
                    {
                        VerticalOptions = Xamarin.Forms.LayoutOptions.Start
                    };
                    // Proportional bounds with AbsoluteLayoutFlags.All centre the icon stack and
                    // make it 90% of the tile's width and height.
                    AbsoluteLayout.SetLayoutBounds(imageStackLayout, new Rectangle(.5, .5, .9, .9));
                    AbsoluteLayout.SetLayoutFlags(imageStackLayout, AbsoluteLayoutFlags.All);

                    // Row and column are set as Grid attached properties on the tile before it is
                    // added to ButtonLayout.
                    Grid.SetRow(buttonContainer, row);
                    Grid.SetColumn(buttonContainer, column);

                    Label imageLabel = new Label
                    {
                        StyleClass = new System.Collections.Generic.List<string> { "H3" },
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand
                    };
                    FFImageLoading.Svg.Forms.SvgCachedImage image = new FFImageLoading.Svg.Forms.SvgCachedImage
                    {
                        Aspect = Aspect.AspectFit,
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand
                    };
                    // The tap gesture is attached to the icon image only, so tapping the caption
                    // does nothing.
                    TapGestureRecognizer tgr = new TapGestureRecognizer();
                    image.GestureRecognizers.Add(tgr);

                    imageStackLayout.Children.Add(image);
                    imageStackLayout.Children.Add(imageLabel);

                    // Cleared by cases that should show no tile; only tiles that keep it true are
                    // added and take a grid cell.
                    bool recordFound = true;

                    // A 32 by 32 frame with corner radius 16 renders as a circle. It is built for
                    // every tile but only added to Messages and Notifications tiles.
                    Xamarin.Forms.Frame bubble = new Xamarin.Forms.Frame
                    {
                        HasShadow = false,
                        CornerRadius = 16,
                        WidthRequest = 32,
                        HeightRequest = 32,
                        BackgroundColor = Xamarin.Forms.Color.FromHex("#0177BC"),
                        Padding = new Thickness(0),
                        BorderColor = Xamarin.Forms.Color.White
                    };
                    Xamarin.Forms.Label bubbleLabel = new Xamarin.Forms.Label
                    {
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                        VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                        TextColor = Xamarin.Forms.Color.White
                    };
                    // With PositionProportional, x = 1 and y = 0 pin the bubble to the tile's
                    // top-right corner, and -1 for width and height means AutoSize, so the frame's
                    // own size requests apply.
                    AbsoluteLayout.SetLayoutBounds(bubble, new Rectangle(1, 0, -1, -1));
                    AbsoluteLayout.SetLayoutFlags(bubble, AbsoluteLayoutFlags.PositionProportional);
                    bubble.Content = bubbleLabel;

                    switch (component)
                    {
                        case Component.Balances:
                            image.Source = "balances.svg";
                            tgr.Tapped += (object o, EventArgs s) => BalancesClicked();
                            imageLabel.Text = LanguageStrings.ESS_Balances;
                            break;
                        case Component.Messages:
                            image.Source = "messages.svg";
                            tgr.Tapped += (object o, EventArgs s) => MessagesClicked();
                            imageLabel.Text = LanguageStrings.AtAGlance_Messages;
                            // Text is set only for a positive count, matching the later check that
                            // adds the bubble only in that case.
                            if (messageCount > 0)
                                bubbleLabel.Text = messageCount.ToString();
                            break;
                        case Component.Notifications:
                            image.Source = "notifications.svg";
                            tgr.Tapped += (object o, EventArgs s) => NotificationsClicked();
                            imageLabel.Text = LanguageStrings.All_Notification;
                            if (notificationCount > 0)
                                bubbleLabel.Text = notificationCount.ToString();
                            break;
                        case Component.Rankings:
                            image.Source = "rankings.svg";
                            tgr.Tapped += (object o, EventArgs s) => RankingsClicked();
                            imageLabel.Text = LanguageStrings.ESS_Performance;
                            break;
                        case Component.Schedule:
                            image.Source = "schedule.svg";
                            tgr.Tapped += (object o, EventArgs s) => ScheduleClicked();
                            imageLabel.Text = LanguageStrings.ESS_Schedule;
                            break;
                        case Component.ShiftExchange:
                            image.Source = "shiftExchange.svg";
                            tgr.Tapped += (object o, EventArgs s) => ShiftExchangeClicked();
                            imageLabel.Text = LanguageStrings.ESS_ShiftExchange;
                            break;
                        case Component.SoftClock:
                            image.Source = "clock.svg";
                            tgr.Tapped += (object o, EventArgs s) => SoftClockClicked();
                            imageLabel.Text = LanguageStrings.ESS_Clock;
                            break;
                        case Component.TimeCards:
                            image.Source = "timeCard.svg";
                            tgr.Tapped += (object o, EventArgs s) => TimeCardsClicked();
                            imageLabel.Text = LanguageStrings.ESS_TimeCards;
                            break;
                        case Component.TimeOffRequests:
                            image.Source = "request.svg";
                            tgr.Tapped += (object o, EventArgs s) => TimeOffRequestsClicked();
                            imageLabel.Text = LanguageStrings.ESS_Request;
                            break;
                        case Component.Breaks:
                            image.Source = "breaks.svg";
                            tgr.Tapped += (object o, EventArgs s) => BreaksClicked();
                            imageLabel.Text = LanguageStrings.ESS_Breaks;
                            break;
                        case Component.Forms:
                            image.Source = "formsIcon.svg";
                            tgr.Tapped += (object o, EventArgs s) => FormsClicked();
                            imageLabel.Text = LanguageStrings.ESS_Forms;
                            break;
                        case Component.Communication:
                            // Communication gets a tile only when App.Singleton.Version is at
                            // least 7; otherwise it is skipped like an unknown code and takes no
                            // grid cell.
                            if (App.Singleton.Version >= 7)
                            {
                                image.Source = "communicationsIcon.svg";
                                tgr.Tapped += (object o, EventArgs s) => CommunicationsClicked();
                                imageLabel.Text = LanguageStrings.Administration_Communication;
                            }
                            else
                                recordFound = false;
                            break;
                        default:
                            recordFound = false;
                            break;
                    }

                    // Only recognised components reach this point, so skipped entries leave no
                    // gaps in the grid.
                    if (recordFound)
                    {
                        buttonContainer.Children.Add(imageStackLayout);

                        if (component == Component.Messages)
                        {
                            if (messageCount > 0)
                                buttonContainer.Children.Add(bubble);
                        }
                        else if (component == Component.Notifications)
                        {
                            if (notificationCount > 0)
                                buttonContainer.Children.Add(bubble);
                        }

                        ButtonLayout.Children.Add(buttonContainer);

                        // Wraps after three columns. For example, five tiles land at (row, column)
                        // (0,0), (0,1), (0,2), (1,0), (1,1).
                        if (++column > 2)
                        {
                            column = 0;
                            row++;
                        }
                    }
                }
                // Reached only when the whole rebuild finishes; the catch path does not hide the
                // indicator here.
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException exc)
            {
                HelperMethods.HandleBadSession(exc);
            }
        }

        /// <summary>
        /// Each tile handler creates a fresh view instance on every tap and pushes it through
        /// App.Singleton.MainPage.PushView.
        /// </summary>
        void BalancesClicked()
        {
            App.Singleton.MainPage.PushView(new BalanceView());
        }
        void MessagesClicked()
        {
            App.Singleton.MainPage.PushView(new MessagesPage());
        }
        void NotificationsClicked()
        {
            App.Singleton.MainPage.PushView(new NotificationPage());
        }
        void RankingsClicked()
        {
            App.Singleton.MainPage.PushView(new RankingsLandingPage());
        }
        /// <summary>
        /// The schedule always opens on today's date.
        /// </summary>
        void ScheduleClicked()
        {
            App.Singleton.MainPage.PushView(new SchedulePage(DateTime.Today));
        }
        void ShiftExchangeClicked()
        {
            // ShiftExchangePage is opened with false as its constructor argument.
            App.Singleton.MainPage.PushView(new ShiftExchangePage(false));
        }
        void SoftClockClicked()
        {
            App.Singleton.MainPage.PushView(new SoftClockPage());
        }
        void TimeCardsClicked()
        {
            App.Singleton.MainPage.PushView(new TimeCardPage());
        }
        void TimeOffRequestsClicked()
        {
            App.Singleton.MainPage.PushView(new TimeOffRequestPage());
        }
        void BreaksClicked()
        {
            App.Singleton.MainPage.PushView(new BreaksPage());
        }
        void FormsClicked()
        {
            App.Singleton.MainPage.PushView(new FormsPage());
        }
        /// <summary>
        /// Unlike the other handlers, this one keeps a reference to the new page so that it can
        /// call RefreshCommunications on it after pushing it.
        /// </summary>
        void CommunicationsClicked()
        {
            var page = new Components.Communication.Views.CommunicationLandingPage();
            App.Singleton.MainPage.PushView(page);
            page.RefreshCommunications();
        }
    }
}
