/*
 * Shows discussion boards grouped by location type as accordion sections, each listing its boards
 * as tappable rows. Refresh loads the location types and the board hierarchy for the employee's
 * store, keeps the groups keyed by location type ID, and draws them. DrawAccordion needs
 * locationTypes to be loaded first, or it leaves the layout empty. A search redraws from a
 * filtered copy of the groups, and clearing the search text redraws the full set. Tapping a board
 * opens its page modally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESSMobile.Classes;
using ESSMobile.Managers;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.DiscussionBoards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.DiscussionBoards.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscussionBoardsLandingPage : BaseContentView
    {
        /// <summary>
        /// Unfiltered groups from the last load; search always filters from this, never from what
        /// is on screen.
        /// </summary>
        Dictionary<int, List<DiscussionBoard>> discussionBoards = new Dictionary<int, List<DiscussionBoard>>();
        /// <summary>
        /// The header tapped most recently, whether that tap opened or closed it.
        /// </summary>
        AccordionHeader openTab;
        List<LocationType> locationTypes;

        public DiscussionBoardsLandingPage()
        {
            InitializeComponent();
            BindingContext = this;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            Title = LanguageStrings.DiscussionBoards_DiscussionBoard;
            Refresh();
        }

        public async void Refresh()
        {
            try
            {
                // Reset the search bar text
                BoardsSearchBar.Text = "";
                if (BoardsSearchBar.IsFocused)
                    BoardsSearchBar.Unfocus();

                HelperMethods.ShowBusyIndicator();

                // Location types load before the boards because DrawAccordion needs them to label
                // each group.
                locationTypes = await FoundationManagerProxy.GetLocationTypes(App.Singleton.Employee.Session);

                List<DiscussionBoardLocationType> boards = await DiscussionBoardManagerProxy.GetDiscussionBoardsHierarchy(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID.ToString(), null, true, App.Singleton.Culture, App.Singleton.Employee.EmployeeID);

                if (boards != null)
                {
                    // ToDictionary requires each LocationTypeID in the hierarchy to be distinct.
                    discussionBoards = boards.ToDictionary(x => x.LocationTypeID, x => x.DiscussionBoards);
                    if (discussionBoards != null)
                        DrawAccordion(discussionBoards);
                }

                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException be)
            {
                HelperMethods.HandleBadSession(be);
            }
        }

        void DrawAccordion(Dictionary<int, List<DiscussionBoard>> discussionBoards)
        {
            // Clearing first makes every call replace the sections rather than add to them.
            AccordionLayout.Children.Clear();
            if (locationTypes == null)
                return;

            foreach (KeyValuePair<int, List<DiscussionBoard>> kvp in discussionBoards)
            {
                LocationType locationType = locationTypes.FirstOrDefault(x => x.LocationTypeID == kvp.Key);

                // Key 0 gets its own label when no location type matches it; any other unmatched
                // key is left out of the display.
                if (locationType == null && kvp.Key == 0)
                    locationType = new LocationType() { Description = LanguageStrings.All_Store, LocationTypeID = 0 };

                if (locationType == null)
                    continue;

                // Groups with no boards get no section.
                if (kvp.Value.Count == 0)
                    continue;

                // The title carries the board count: a location type described as Region with 2
                // boards gives Region (2).
                AccordionHeader accordion = new AccordionHeader($"{locationType.Description} ({kvp.Value.Count})", HeaderToggled);
                StackLayout headerStack = new StackLayout { Spacing = 0 };
                foreach (DiscussionBoard discussionBoard in kvp.Value)
                {
                    ContentView view = new ContentView { Padding = new Thickness(40, 0, 0, 0), HeightRequest = 40 };
                    TapGestureRecognizer tap = new TapGestureRecognizer();
                    // The foreach variable is a fresh capture on each iteration, so every row
                    // passes its own board's name and ID.
                    tap.Tapped += (object o, EventArgs s) =>
                    {
                        DiscussionBoardSelected(discussionBoard.Name, discussionBoard.DiscussionBoardID);
                    };
                    view.GestureRecognizers.Add(tap);
                    view.Content = new Label { Text = discussionBoard.Name };

                    headerStack.Children.Add(view);
                }
                accordion.Content = headerStack;
                AccordionLayout.Children.Add(accordion);
            }
        }

        void HeaderToggled(AccordionHeader tab)
        {
            // Only a tap on a different header closes the previous one; a repeat tap on the same
            // header is handled by the header itself.
            if (openTab != null && tab != openTab)
                openTab.Collapse();

            openTab = tab;
        }

        async void DiscussionBoardSelected(string name, int discussionBoardID)
        {
            HelperMethods.ShowBusyIndicator();
            // The page is stored on App.Singleton before it is shown, then wrapped in a
            // NavigationPage so the modal has its own navigation bar.
            App.Singleton.DiscussionBoardPage = new DiscussionBoardPage(name, discussionBoardID);
            await Navigation.PushModalAsync(new NavigationPage(App.Singleton.DiscussionBoardPage));
            HelperMethods.HideBusyIndicator();
        }

        void SearchBoards(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(BoardsSearchBar.Text))
            {
                DrawAccordion(discussionBoards);
                return;
            }

            Dictionary<int, List<DiscussionBoard>> discussBoards = new Dictionary<int, List<DiscussionBoard>>();
            foreach(KeyValuePair<int, List<DiscussionBoard>> board in discussionBoards)
            {
                if(board.Value != null && board.Value.Count > 0)
                {
                    foreach(DiscussionBoard innerBoard in board.Value)
                    {
                        // Contains here is ordinal and case-sensitive, so a search for Sales
                        // matches Sales Team but not sales team. Only groups with at least one
                        // match get a key.
                        if(innerBoard.Name.Contains(BoardsSearchBar.Text))
                        {
                            if (discussBoards.ContainsKey(board.Key))
                                discussBoards[board.Key].Add(innerBoard);
                            else
                                discussBoards.Add(board.Key, new List<DiscussionBoard> { innerBoard });
                        }
                    }
                }
            }

            DrawAccordion(discussBoards);
        }

        void SearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Redraws the full list only when the text goes from non-empty to empty; typing alone
            // does not filter, which happens in SearchBoards.
            if (!string.IsNullOrEmpty(e.OldTextValue) && string.IsNullOrEmpty(e.NewTextValue))
                DrawAccordion(discussionBoards);
        }
    }
}
