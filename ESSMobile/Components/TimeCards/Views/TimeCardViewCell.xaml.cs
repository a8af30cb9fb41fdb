/*
 * Shows one time-card day in a list and lets the employee acknowledge it and record a meal waiver.
 * When the cell receives a TimeCardItemData as binding context, OnBindingContextChanged fills in
 * the date, shift, store and paid hours, and sets the acknowledge and meal-waiver controls from
 * the item's nullable flags. Yes accepts the card, sometimes after a confirm dialog: the cell
 * updates first, then the decision is saved through TimeCardManager, and the cell reverts if that
 * save fails. No opens a day page modally. Meal-waiver taps toggle the item's MealWaiver and send
 * the derived penalty flags through TimeCardManagerProxy.
 */
using Fenbero.services.Classes;
using System;
using System.Globalization;
using ESSMobile.Managers;
using ESSMobile.Components.TimeCards.Classes;
using ESSMobile.Components.TimeCards.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeCards.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeCardViewCell : ViewCell
    {
        /// <summary>
        /// Reads the strings from the app singleton on each access, so every label takes whatever
        /// language set the app holds at that moment.
        /// </summary>
        private LanguageStrings LanguageStrings
        {
            get { return App.Singleton.LanguageStrings; }
        }

        public TimeCardViewCell()
        {
            InitializeComponent();

            // The button captions are set once here. OnBindingContextChanged only changes the
            // acknowledge label text and the visibility of the buttons.
            AcknowledgeLabel.Text = LanguageStrings.ESS_Acknowledge;
            YesButton.Text = LanguageStrings.All_Yes;
            NoButton.Text = LanguageStrings.All_No;
            MWYesButton.Text = LanguageStrings.All_Yes;
            MWNoButton.Text = LanguageStrings.All_No;

            // The whole acknowledge row is shown or hidden for the cell's lifetime from the
            // employee's setting, whatever the bound item is.
            AcknowledgeLayout.IsVisible = App.Singleton.Employee.AcknowledgeTimeCards;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other kind of binding context, including null, leaves every control as it was.
            var item = this.BindingContext as TimeCardItemData;
            if (item != null)
            {
                DateNumber.Text = item.ActualDate.Day.ToString();
                // The month name follows the device culture, so month 3 shows as "March" under an
                // English culture.
                MonthName.Text = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(item.ActualDate.Month);
                ShiftLabel.Text = LanguageStrings.ESS_Shift + " - " + item.ScheduledInOut;
                StoreLabel.Text = item.StoreCode;

                HoursPaidLabel.Text = LanguageStrings.ESS_HoursPaid + ": " + HelperMethods.TotalMinutesToString(item.TotalMinutes);
				// IsAcknowledged has three states: true means accepted and false means denied, and
				// both hide the buttons. Null means undecided and shows them. Every branch sets
				// the label and both buttons, so a cell that is rebound to another item keeps none
				// of the earlier item's state.
				if (item.IsAcknowledged == true)
				{
					YesButton.IsVisible = false;
					NoButton.IsVisible = false;
					AcknowledgeLabel.Text = LanguageStrings.All_Accepted;
				}
				else if (item.IsAcknowledged == false)
				{
					YesButton.IsVisible = false;
					NoButton.IsVisible = false;
					AcknowledgeLabel.Text = LanguageStrings.ESS_Denied;
				}
				else
				{
					AcknowledgeLabel.Text = LanguageStrings.ESS_Acknowledge;
					YesButton.IsVisible = true;
					NoButton.IsVisible = true;
				}

                // The meal-waiver controls are only configured when App.Singleton.Version is at
                // least 1.1. Below that, they keep whatever state the XAML or an earlier binding
                // left.
                if (App.Singleton.Version >= 1.1)
                {
                    MealWaiverLayout.IsVisible = item.CanWaiveMeal();
                    // Falls back to the literal English text when the language set has no entry
                    // for this string.
                    MealWaiverLabel.Text = LanguageStrings.TA_MealWaiver ?? "Meal waiver";
                    // When MealWaiver is set, the chosen button gets the filled colours and the
                    // other gets the inverted pair. When it is null, both buttons get the
                    // unselected look.
                    if (item.MealWaiver != null)
                    {
                        if ((bool)item.MealWaiver)
                        {
                            MWYesButton.BackgroundColor = Color.FromHex("#0177BC");
                            MWYesButton.TextColor = Color.White;
                            MWNoButton.BackgroundColor = Color.White;
                            MWNoButton.TextColor = Color.FromHex("#0177BC");
                        }
                        else
                        {
                            MWNoButton.BackgroundColor = Color.FromHex("#0177BC");
                            MWNoButton.TextColor = Color.White;
                            MWYesButton.BackgroundColor = Color.White;
                            MWYesButton.TextColor = Color.FromHex("#0177BC");
                        }
                    }
                    else
                    {
                        MWYesButton.BackgroundColor = Color.White;
                        MWNoButton.BackgroundColor = Color.White;
                        MWYesButton.TextColor = Color.FromHex("#0177BC");
                        MWNoButton.TextColor = Color.FromHex("#0177BC");
                    }
                }
            }
        }

        private void YesClicked(object sender, EventArgs e)
        {
            // The confirm dialog appears only when the version is at least 6 and the system option
            // is on. Otherwise the card is accepted straight away.
            if (App.Singleton.Version >= 6f && App.Singleton.SystemOptions.UnacknowlegedConfirmDialogEnabled)
            {
                HelperMethods.Confirm("", App.Singleton.LanguageStrings.AcknowlegeTimeCardMessage, LanguageStrings.All_OK, LanguageStrings.All_Cancel, AcceptDecision);
            }
            else
            {
				AcceptDecision(true);
			}
        }

        private void AcceptDecision(Boolean save)
        {
            // The confirm dialog calls this method with the user's answer. When the answer is
            // false nothing changes, so the Yes and No buttons stay available.
            if (save)
			{
				TimeCardItemData item = this.BindingContext as TimeCardItemData;
				if (item != null)
				{
					// The cell shows the card as accepted before the server replies. SaveDecision
					// undoes this if the save fails.
					YesButton.IsVisible = false;
					NoButton.IsVisible = false;
					AcknowledgeLabel.Text = LanguageStrings.All_Accepted;
					item.IsAcknowledged = true;
					SaveDecision(true);
				}
			}
        }

        /// <summary>
        /// Saves nothing itself. It opens the day page for this reconciliation and fiscal week, and
        /// the cell only switches to denied when that page raises TimeCardChanged.
        /// </summary>
        private async void NoClicked(object sender, EventArgs e)
        {
            TimeCardItemData item = this.BindingContext as TimeCardItemData;
            if (item != null)
            {
                var fiscalWeek = HelperMethods.GetFiscalWeekFromDate(item.ActualDate);
                TimeCardDayPage dayPage = new TimeCardDayPage(item.TAReconciliationID, fiscalWeek, true);
                // The handler is attached to this cell instance, so the change is applied to
                // whichever item is bound when the event fires.
                dayPage.TimeCardChanged += TimecardDayPage_TimeCardChanged;
                await Application.Current.MainPage.Navigation.PushModalAsync(dayPage);
            }
        }

        private void TimecardDayPage_TimeCardChanged(object sender, EventArgs e)
        {
			TimeCardItemData item = this.BindingContext as TimeCardItemData;
			if (item != null)
			{
				YesButton.IsVisible = false;
				NoButton.IsVisible = false;
				AcknowledgeLabel.Text = LanguageStrings.ESS_Denied;
				item.IsAcknowledged = false;
			}
		}

		private void Dialog_Cancelled(object sender, AcknowledgementEventArgs e)
        {
            AcknowledgeLabel.Text = LanguageStrings.ESS_Acknowledge;
            YesButton.IsVisible = true;
            NoButton.IsVisible = true;
        }

        private async void Dialog_Saved(object sender, AcknowledgementEventArgs e)
        {
            bool res = await TimeCardManager.Instance.SaveEmployeeDecision(e.TimeCard.TAReconciliationID,
                DORLALIA.Services.Foundation.Common.TimeCardStatus.Rejected, e.Comment);
            if (res == false)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError);
                AcknowledgeLabel.Text = LanguageStrings.ESS_Acknowledge;
                YesButton.IsVisible = true;
                NoButton.IsVisible = true;
            }
        }

        private async void SaveDecision(bool decision)
        {
            TimeCardItemData item = this.BindingContext as TimeCardItemData;
            if (item != null)
            { 
                // The comment is always empty here. A true decision maps to Accepted and a false
                // one to Rejected.
                bool res = await TimeCardManager.Instance.SaveEmployeeDecision(item.TAReconciliationID,
                    decision ? DORLALIA.Services.Foundation.Common.TimeCardStatus.Accepted : DORLALIA.Services.Foundation.Common.TimeCardStatus.Rejected,
                    "");
                if (res == false)
                {
                    // Resetting to null returns the item and the cell to the undecided state, so
                    // the user can answer again.
                    item.IsAcknowledged = null;
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError);
                    AcknowledgeLabel.Text = LanguageStrings.ESS_Acknowledge;
                    YesButton.IsVisible = true;
                    NoButton.IsVisible = true;
                }
            }
        }        

        private void MWYesClicked(object sender, EventArgs e)
        {
            var item = this.BindingContext as TimeCardItemData;
            if (item != null)
            {
                // Tapping the button that is already selected clears the waiver to null. Otherwise
                // the tap selects Yes. The colours set here are separate from the ones
                // OnBindingContextChanged uses.
                if (item.MealWaiver == true)
                {
                    item.MealWaiver = null;
                    MWNoButton.BackgroundColor = Color.FromHex("#FFDA81");
                    MWYesButton.BackgroundColor = Color.FromHex("#FFDA81");
                }
                else
                {
                    item.MealWaiver = true;
                    MWNoButton.BackgroundColor = Color.FromHex("#E9EBED");
                    MWYesButton.BackgroundColor = Color.FromHex("#FFDA81");
                }

                ApplyMealWaiver();
            }
        }

        private void MWNoClicked(object sender, EventArgs e)
        {
            var item = this.BindingContext as TimeCardItemData;
            if (item != null)
            {
                // Mirrors MWYesClicked: a second tap on No clears the waiver, and otherwise the
                // tap selects No.
                if (item.MealWaiver == false)
                {
                    item.MealWaiver = null;
                    MWNoButton.BackgroundColor = Color.FromHex("#FFDA81");
                    MWYesButton.BackgroundColor = Color.FromHex("#FFDA81");
                }
                else
                {
                    item.MealWaiver = false;
                    MWYesButton.BackgroundColor = Color.FromHex("#E9EBED");
                    MWNoButton.BackgroundColor = Color.FromHex("#FFDA81");
                }

                ApplyMealWaiver();
            }
        }

        private void ApplyMealWaiver()
        {
            var item = this.BindingContext as TimeCardItemData;
            if (item != null)
            {
                // Null and true are saved at once with no prevention flag. False first asks, in a
                // dialog titled with the card's date, whether the break was prevented.
                if (item.MealWaiver == null)
                {
                    SaveMealWaiver(null, false);
                }
                else if ((bool)item.MealWaiver == true)
                {
                    SaveMealWaiver(true, false);
                }
                else
                {
                    HelperMethods.Confirm(LanguageStrings.ESS_TimeCardDialogTitle + " " + item.FullDate, LanguageStrings.TA_BreakPrevented ?? "Break prevented", LanguageStrings.All_Yes, LanguageStrings.All_No, MealWaiverNoConfirm);
                }
            }
        }

        private void MealWaiverNoConfirm(bool confirm)
        {
            // The dialog's answer becomes wasPrevented, and the waiver is saved as false in both
            // cases.
            if (confirm)
            {
                SaveMealWaiver(false, true);
            }
            else
            {
                SaveMealWaiver(false, false);
            }
        }

        private async void SaveMealWaiver(bool? mealWaived, bool wasPrevented)
        {
            var item = this.BindingContext as TimeCardItemData;
            if (item != null)
            {
                // A waived meal sets exactly one penalty flag: penalty1 when Meal1Penalty is set,
                // or else penalty2 when Meal2Penalty is set. If neither is set, both stay false. A
                // false waiver leaves both false, and a cleared waiver sends both as null.
                bool? penalty1 = false;
                bool? penalty2 = false;
                if (mealWaived.HasValue && mealWaived.Value)
                {
                    if (item.Meal1Penalty)
                        penalty1 = true;
                    else if (item.Meal2Penalty)
                        penalty2 = true;
                }
                else if (!mealWaived.HasValue)
                {
                    penalty1 = null;
                    penalty2 = null;
                }
                // A save the server refuses is reported; the buttons keep the answer just tapped.
                if (!await TimeCardManagerProxy.SaveMealWaivers(App.Singleton.Employee.Session,
                    item.StoreID, item.EmployeeID, item.ActualDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), item.ShiftID,
                    penalty1, penalty2, wasPrevented))
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError);
            }
        }
    }
}
