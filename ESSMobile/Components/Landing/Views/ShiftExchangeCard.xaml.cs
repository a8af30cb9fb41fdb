/*
 * Drives the landing-page card for shift exchanges: it fetches the employee's shift-exchange
 * notifications, shows how many shifts are available, and shows an activity label when approved or
 * denied exchanges exist. Refresh stores the approved/denied list in a field that CardClicked
 * later reads. On click, each stored notification is deleted on the server, one at a time, before
 * the app moves to the shift-exchange component.
 */
using System;
using System.Collections.Generic;
using ESSMobile.Classes;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftExchangeCard : BaseCard
    {
        /// <summary>
        /// Set only by a Refresh that finds data, so it stays null until then and keeps its earlier
        /// value when a later refresh finds nothing.
        /// </summary>
        List<ESSApprovedDeniedShiftExchange> notifications;


        public ShiftExchangeCard()
        {
            InitializeComponent();
            BindingContext = this;
            ComponentName = LanguageStrings.ESS_ShiftExchange;
            this.SetIconImageSource("shiftExchangeIconLGBlack.png");
        }


        public override async void Refresh()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();
                ESSShiftExchangeNotification esn = await Managers.ShiftExchangeManagerProxy.GetESSShiftExchangeNotifications(App.Singleton.Employee.Session);
                // Null or both lists empty counts as no notifications. Each branch reports
                // completion, with true when data was found.
                if (esn != null && (esn.ApprovedDeniedExchanged.Count > 0 || esn.AvailableShifts.Count > 0))
                {
                    notifications = esn.ApprovedDeniedExchanged;

                    // When no shifts are available, both labels keep whatever text they already
                    // had.
                    if (esn.AvailableShifts.Count > 0)
                    {
                        // The count is turned into a string once and used for both the total label
                        // and the localized message.
                        string availableShiftCount = esn.AvailableShifts.Count.ToString();
                        TotalAvailableShiftsLabel.Text = availableShiftCount;
                        AvailableShiftsLabel.Text = string.Format(LanguageStrings.ESS_YouHaveAvailableShiftExchanges, availableShiftCount);
                    }

                    if (esn.ApprovedDeniedExchanged.Count > 0)
                    {
                        ShiftExchangeActivytLabel.IsVisible = true;
                    }
                    RefreshCompleted(this, true);
                }
                else //if there are no notifications
                {
                    ShiftExchangeActivytLabel.IsVisible = false;
                    RefreshCompleted(this, false);
                }
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException sessionException)
            {
                // A rejected session goes to the shared handler rather than escaping this async
                // void method.
                HelperMethods.HandleBadSession(sessionException);
            }
        }

        protected override async void CardClicked()
        {
            base.CardClicked();

            if (notifications != null)
            {
                // Deletes are awaited in sequence, so the server sees them in list order.
                foreach (ESSApprovedDeniedShiftExchange n in notifications)
                {
                    try
                    {
                        await Managers.NotificationManagerProxy.DeleteEmployeeNotification(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, n.NotificationID);
                    }
                    catch (BadSessionException sessionException)
                    {
                        HelperMethods.HandleBadSession(sessionException);
                        // Returning here skips the rest of the deletes and the navigation below.
                        return;
                    }
                }
            }


            // Reached only after every delete has finished without a bad-session error.
            App.Singleton.MainTabbedPage.CardClicked(Component.ShiftExchange);
        }
    }
}
