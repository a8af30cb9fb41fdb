/*
 * Lists the employee's time off requests as rows under a bar of three buttons. The rows are
 * rebuilt from TimeOffRequestManager each time the page appears and after each delete. Tapping a
 * row's text, or the month button, pushes a view onto the current tab through
 * App.Singleton.MainPage. Create and availability open as modal navigation pages instead. Delete
 * asks for confirmation, picks the server call by the request's state, then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ESSMobile.Classes;
using ESSMobile.Managers;
using Xamarin.Forms;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    /// <summary>
    /// The time off requests hub: the employee's requests, each opening its details and with a
    /// delete, and the ways to make one, see them by month and ask for an availability change.
    /// </summary>
    public class TimeOffRequestPage : BaseContentView
    {
        /// <summary>
        /// Holds only the request rows; Refresh clears and refills it, while the button bar above
        /// stays.
        /// </summary>
        private readonly StackLayout requestsLayout;

        public TimeOffRequestPage() : base(App.Singleton.LanguageStrings.ESS_Request)
        {
            // The three buttons share one horizontal row, each set to expand so they divide the
            // width.
            Button createButton = new Button { Text = LanguageStrings.Create, StyleClass = new List<string> { "Primary" }, HorizontalOptions = LayoutOptions.FillAndExpand };
            createButton.Clicked += CreateClicked;

            Button monthButton = new Button { Text = LanguageStrings.All_Month, StyleClass = new List<string> { "Primary" }, HorizontalOptions = LayoutOptions.FillAndExpand };
            monthButton.Clicked += MonthClicked;

            Button availabilityButton = new Button { Text = LanguageStrings.Scheduling_Availability, StyleClass = new List<string> { "Primary" }, HorizontalOptions = LayoutOptions.FillAndExpand };
            availabilityButton.Clicked += AvailabilityClicked;

            requestsLayout = new StackLayout { Margin = new Thickness(20, 0) };

            StackLayout content = new StackLayout();
            content.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(20, 10), Children = { createButton, monthButton, availabilityButton } });
            content.Children.Add(requestsLayout);

            Body = new ScrollView { Content = content };
        }

        /// <summary>
        /// Runs each time the page comes to the top, so a request sent or deleted shows at once.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            // OnAppearing is async void, so whatever raised it does not wait for the list to load.
            await Refresh();
        }

        private async Task Refresh()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();

                // The fetch comes before the clear, so the old rows stay on screen until new data
                // arrives.
                List<TimeOffRequest> requests = await TimeOffRequestManager.Instance.GetAllTimeOffRequests();

                requestsLayout.Children.Clear();

                // A null result leaves the list empty after the clear above.
                if (requests != null)
                {
                    foreach (TimeOffRequest request in requests)
                    {
                        requestsLayout.Children.Add(GetRequestRow(request));
                    }
                }

                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        /// <summary>
        /// A request's dates and state, which open its details, and its delete button.
        /// </summary>
        private View GetRequestRow(TimeOffRequest request)
        {
            // Shows the request's Date as a short date. Only when Days has more than one entry are
            // " - " and the short date of the last entry in Days added. The translated state
            // follows a space.
            Label requestLabel = new Label
            {
                Text = string.Format("{0:d}{1}{2} {3}", request.Date,
                    request.Days != null && request.Days.Count > 1 ? " - " : "",
                    request.Days != null && request.Days.Count > 1 ? request.Days.Last().Date.ToString("d") : "",
                    HelperMethods.GetTranslatedName(request.State)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            TapGestureRecognizer requestTap = new TapGestureRecognizer();
            // The closure captures this row's request; the details view goes onto the current
            // tab's stack, not this view's Navigation.
            requestTap.Tapped += (sender, e) => App.Singleton.MainPage.PushView(new TimeOffRequestDetailsPage(request));
            requestLabel.GestureRecognizers.Add(requestTap);

            Button deleteButton = new Button { Text = LanguageStrings.All_Delete, StyleClass = new List<string> { "Primary" } };
            // Captures this row's request, so each delete button acts on its own request.
            deleteButton.Clicked += (sender, e) => DeleteClicked(request);

            return new StackLayout { Orientation = StackOrientation.Horizontal, Children = { requestLabel, deleteButton } };
        }

        /// <summary>
        /// An approved request, as is, or with its times modified, is deleted through its own
        /// operation; any other through DeleteTimeOffRequest.
        /// </summary>
        private async void DeleteClicked(TimeOffRequest request)
        {
            // The localized template gets the request's ID filled in; declining returns before any
            // server call.
            if (!await App.Singleton.Confirm(LanguageStrings.ESS_Request, string.Format(LanguageStrings.ESS_DeleteTimeOffRequestNumber, request.TimeOffRequestID)))
                return;

            try
            {
                if (request.State == TimeOffRequestStates.Approved || request.State == TimeOffRequestStates.Modified)
                    await TimeOffRequestManager.Instance.DeleteApprovedTimeOffRequest(request.TimeOffRequestID);
                else
                    await TimeOffRequestManager.Instance.DeleteTimeOffRequest(request.TimeOffRequestID);
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                // A bad session returns without refreshing the list.
                return;
            }

            // Reached only after the delete call finished without a session error, so the deleted
            // request drops out of the rebuilt list.
            await Refresh();
        }

        private async void CreateClicked(object sender, EventArgs e)
        {
            // Opened modally in its own NavigationPage through this view's Navigation, so it
            // covers the tabs instead of joining the tab's stack.
            await Navigation.PushModalAsync(new NavigationPage(new CreateTimeOffRequestPage()));
        }

        private void MonthClicked(object sender, EventArgs e)
        {
            // Pushed onto the current tab instead, so the tabs stay visible and the tab's back
            // handling returns here.
            App.Singleton.MainPage.PushView(new TimeOffRequestMonthPage());
        }

        private async void AvailabilityClicked(object sender, EventArgs e)
        {
            // Like create, shown modally in its own NavigationPage over the tabs.
            await Navigation.PushModalAsync(new NavigationPage(new AvailabilityPage()));
        }
    }
}
