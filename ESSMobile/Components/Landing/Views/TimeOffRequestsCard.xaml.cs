/*
 * A landing-page card that loads today's time-off request notifications for the signed-in employee
 * and shows counts of pending, approved, denied and modified requests, plus a default availability
 * outcome, each in its own section that is shown or hidden. Refresh calls the time-off proxy with
 * the session and today's date, fills the labels, and reports through RefreshCompleted whether
 * there was anything to show. CardClicked reuses the notifications kept from the last Refresh,
 * deletes each one on the server in turn, then hands navigation to the main tabbed page. A bad
 * session in either method is passed to HandleBadSession and ends that method early.
 */
namespace ESSMobile.Components.Landing.Views {
    using System;
    using System.Linq;
    using DORLALIA.Services.Foundation.EmployeeManagement;
    using DORLALIA.Services.Foundation.Common;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TimeOffRequestsCard : global::ESSMobile.Components.Landing.Views.BaseCard {
        
        /// <summary>
        /// Result of the most recent Refresh; CardClicked reads it, so a click before any Refresh
        /// has stored a result finds it null, deletes nothing and only navigates.
        /// </summary>
        private global::DORLALIA.Services.Foundation.EmployeeManagement.ESSRequestNotification notifications;

        public TimeOffRequestsCard() {
            this.InitializeComponent();
            // The card is its own binding context, so bindings in its XAML resolve against this
            // instance.
            this.BindingContext = this;
            this.ComponentName = LanguageStrings.EmployeeManagement_TimeOffRequests;
            this.SetIconImageSource("requestsIconLGBlack.png");
        }

        /// <summary>
        /// Being async void, callers cannot await it; completion is signalled only through
        /// RefreshCompleted.
        /// </summary>
        public async override void Refresh() {
            base.Refresh();
            HelperMethods.ShowBusyIndicator();
            try {
                // Today's date is sent as a string built by HelperMethods.ToDateString, so the
                // server decides which notifications count for today.
                this.notifications = await ESSMobile.Managers.TimeOffRequestManagerProxy.GetESSRequestsNotifications(App.Singleton.Employee.Session, HelperMethods.ToDateString(DateTime.Today));
            }
            catch (ESSMobile.Classes.BadSessionException exp) {
                HelperMethods.HandleBadSession(exp);
                return;
            }
            if ((this.notifications != null)) {
                // ApprovedDeniedRequests is dereferenced here without a null check, so it must be
                // non-null whenever notifications is; the sections fill only if something is
                // pending or at least one approved/denied entry exists.
                if (((this.notifications.Pending > 0) || (this.notifications.ApprovedDeniedRequests.Count > 0))) {
                    if ((this.notifications.Pending > 0)) {
                        this.TotalPendingRequestsLabel.Text = this.notifications.Pending.ToString();
                        this.PendingRequestsLabel.Text = string.Format(LanguageStrings.ESS_YouHavePendingRequests, this.notifications.Pending.ToString());
                        this.PendingRequests.IsVisible = true;
                    }
                    else {
                        this.TotalPendingRequestsLabel.Text = "";
                        this.PendingRequestsLabel.Text = "";
                        this.PendingRequests.IsVisible = false;
                    }
                    // Approved and denied counts include only PTO and time-off request types; for
                    // example two approved PTO entries, one denied time-off entry and one approved
                    // availability entry give Approved 2 and Denied 1, with the availability entry
                    // in neither count.
                    int ApprovedRequests = this.notifications.ApprovedDeniedRequests.Count(x => ((x.NotificationType == (short)NotificationTypes.PTORequest) || (x.NotificationType == (short)NotificationTypes.TimeoffRequest)) && (x.Approved == true));
                    int DeniedRequests = this.notifications.ApprovedDeniedRequests.Count(x => ((x.NotificationType == (short)NotificationTypes.PTORequest) || (x.NotificationType == (short)NotificationTypes.TimeoffRequest)) && (x.Approved == false));
                    // Modified counts every entry with Modified set, whatever its type, so one
                    // entry can appear both here and in the approved or denied count.
                    int ModifiedRequests = this.notifications.ApprovedDeniedRequests.Count(x => x.Modified);
                    // Only the first availability approved/denied entry is used; any further
                    // availability entries are ignored.
                    ESSApprovedDeniedRequest Availability = this.notifications.ApprovedDeniedRequests.FirstOrDefault(x => ((x.NotificationType == (short)NotificationTypes.DefaultAvailablilityApproved) || (x.NotificationType == (short)NotificationTypes.DefaultAvailabilityDenied)));
                    if ((ApprovedRequests > 0)) {
                        this.TotalApprovedRequestsLabel.Text = ApprovedRequests.ToString();
                        this.ApprovedRequestsLabel.Text = string.Format(LanguageStrings.ESS_YouHaveApprovedRequests, ApprovedRequests.ToString());
                        this.ApprovedRequestsSection.IsVisible = true;
                    }
                    else {
                        this.TotalApprovedRequestsLabel.Text = "";
                        this.ApprovedRequestsLabel.Text = "";
                        this.ApprovedRequestsSection.IsVisible = false;
                    }
                    if ((DeniedRequests > 0)) {
                        this.TotalDeniedRequestsLabel.Text = DeniedRequests.ToString();
                        this.DeniedRequestsLabel.Text = string.Format(LanguageStrings.ESS_YouHaveDeniedRequests, DeniedRequests.ToString());
                        this.DeniedRequestsSection.IsVisible = true;
                    }
                    else {
                        this.TotalDeniedRequestsLabel.Text = "";
                        this.DeniedRequestsLabel.Text = "";
                        this.DeniedRequestsSection.IsVisible = false;
                    }
                    if ((ModifiedRequests > 0)) {
                        this.TotalModifiedRequestsLabel.Text = ModifiedRequests.ToString();
                        this.ModifiedRequestsLabel.Text = string.Format(LanguageStrings.ESS_YouHaveModifiedRequests, ModifiedRequests.ToString());
                        this.ModifiedRequestsSection.IsVisible = true;
                    }
                    else {
                        this.TotalModifiedRequestsLabel.Text = "";
                        this.ModifiedRequestsLabel.Text = "";
                        this.ModifiedRequestsSection.IsVisible = false;
                    }
                    if ((Availability != null)) {
                        // The filter above admits only the two availability types, so anything
                        // that is not the approved type is the denied one.
                        if ((Availability.NotificationType == (short)NotificationTypes.DefaultAvailablilityApproved)) {
                            this.AvailabilityRequestLabel.Text = LanguageStrings.ESS_AvailabilityRequestApproved;
                        }
                        else {
                            this.AvailabilityRequestLabel.Text = LanguageStrings.ESS_AvailabilityRequestDenied;
                        }
                        this.AvailabilityRequest.IsVisible = true;
                    }
                    else {
                        this.AvailabilityRequestLabel.Text = "";
                        this.AvailabilityRequest.IsVisible = false;
                    }
                    // Passing true tells RefreshCompleted this card has content to show.
                    this.RefreshCompleted(this, true);
                }
                else {
                    // Nothing pending and no approved/denied entries: the sections are hidden and
                    // false is reported.
                    this.ApprovedRequestsSection.IsVisible = false;
                    this.DeniedRequestsSection.IsVisible = false;
                    this.PendingRequests.IsVisible = false;
                    this.AvailabilityRequest.IsVisible = false;
                    this.RefreshCompleted(this, false);
                }
            }
            else {
                // No result from the server is handled the same way as an empty result.
                this.ApprovedRequestsSection.IsVisible = false;
                this.DeniedRequestsSection.IsVisible = false;
                this.PendingRequests.IsVisible = false;
                this.AvailabilityRequest.IsVisible = false;
                this.RefreshCompleted(this, false);
            }
            HelperMethods.HideBusyIndicator();
        }

        /// <summary>
        /// Clicking acknowledges the notifications: each stored one is deleted with its own awaited
        /// call, one after another, before navigating.
        /// </summary>
        protected async override void CardClicked() {
            base.CardClicked();
            if (((this.notifications != null) 
                        && (this.notifications.ApprovedDeniedRequests != null))) {
                foreach (ESSApprovedDeniedRequest request in this.notifications.ApprovedDeniedRequests) {
                    try {
                        await ESSMobile.Managers.NotificationManagerProxy.DeleteEmployeeNotification(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, request.NotificationID);
                    }
                    catch (ESSMobile.Classes.BadSessionException exp) {
                        HelperMethods.HandleBadSession(exp);
                        // Returning here skips navigation and leaves the remaining notifications
                        // in the list undeleted.
                        return;
                    }
                }
            }
            // Reached only after every delete call has returned without a bad-session error.
            App.Singleton.MainTabbedPage.CardClicked(ESSMobile.Component.TimeOffRequests);
        }
    }
}
