/*
 * Shows one day of a time card and lets the employee accept or dispute it. The constructor binds
 * the view to itself and starts an async fetch for the given year, week and reconciliation id.
 * When at least one item comes back, the first item is wrapped and its summary and date are
 * prepared. SetupGrid then fills ShiftGrid with scheduled, clocked and accepted rows for the
 * shift, each break and each absence, and sets the acknowledgement state. The Yes and No handlers
 * save a decision through TimeCardManager, updating AcknowledgeVisible and AcknowledgementLabel
 * first and restoring them when the save reports failure.
 */
using ESS.services.Classes;
using ESSMobile.Classes;
using ESSMobile.Components.TimeCards.Classes;
using ESSMobile.Managers;
using DORLALIA.Services.Foundation.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeCards.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeCardDayView : BaseContentView
    {
        /// <summary>
        /// Wrapped first item returned for the requested card. It stays null until GetTimeCardItem
        /// finishes; SetupGrid, the Yes/No handlers and SaveMealWaiver all read it.
        /// </summary>
        private TimeCardItemData timeCardItemData;
        private string shiftSummary;
        private string shiftDate;
        private string comment;
        private Boolean acknowledgeVisible;
        private Boolean canWaiveMeal;

        public TimeCardItemData TimeCardItemData
        {
            get
            {
                return timeCardItemData;
            }
            set
            {
                timeCardItemData = value;
                OnPropertyChanged("TimeCardItemData");
            }
        }

        public string ShiftSummary
        {
            get
            {
                return shiftSummary;
            }
            set
            {
                shiftSummary = value;
                OnPropertyChanged("ShiftSummary");
            }
        }

        public string ShiftDate
        {
            get
            {
                return shiftDate;
            }
            set
            {
                shiftDate = value;
                OnPropertyChanged("ShiftDate");
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            // The setter also raises HasComment, because HasComment is computed from Comment and
            // has no setter of its own to notify bindings.
            set
            {
                comment = value;
                OnPropertyChanged("Comment");
                OnPropertyChanged("HasComment");
            }
        }

        public bool HasComment
        {
            get 
            {
                // True for any text that is not null or empty, so a comment of only spaces still
                // counts.
                return !string.IsNullOrEmpty(this.Comment);
            }
        }

        public Boolean AcknowledgeVisible
        {
            get
            {
                return acknowledgeVisible;
            }
            set
            {
                acknowledgeVisible = value;
                OnPropertyChanged("AcknowledgeVisible");
            }
        }

        public Boolean CanWaiveMeal
        {
            get
            {
                return canWaiveMeal;
            }
            set
            {
                canWaiveMeal = value;
                OnPropertyChanged("CanWaiveMeal");
            }
        }

        /// <summary>
        /// The fetch is started and not awaited, so the constructor returns with TimeCardItemData
        /// null and ShiftGrid empty. The data appears later through property-changed notifications.
        /// </summary>
        public TimeCardDayView(Int16 year, byte week, Int64 taReconciliationID)
        {
            InitializeComponent();

            // Binding to itself lets the XAML bind directly to the properties declared in this
            // class.
            this.BindingContext = this;

            Title = LanguageStrings.ESS_TimeCards;

            TimeCardItemData = null;

            // The buttons start out following the employee setting; SetupGrid replaces this once
            // the item's IsAcknowledged is known.
            AcknowledgeVisible = App.Singleton.Employee.AcknowledgeTimeCards;

            GetTimeCardItem(year, week, taReconciliationID);
        }

        private async void GetTimeCardItem(Int16 year, byte week, Int64 taReconciliationID)
        {
            List<TimeCardItem> items = new List<TimeCardItem>();

            // On a BadSessionException the session handler runs and the method stops, leaving the
            // view empty.
            try { items = await TimeCardManager.Instance.GetTimeCardItems(year, week, taReconciliationID, null); } catch (BadSessionException e) { HelperMethods.HandleBadSession(e); return; }

            // Only the first returned item is shown. An empty list leaves the view blank, and
            // SetupGrid is not called.
            if (items.Count > 0)
            {
                TimeCardItemData = new TimeCardItemData(items[0], false);

                // The hours summary must be built here, because SetupGrid later copies
                // HoursSummary into ShiftSummary.
                TimeCardItemData.BuildHoursSummary();

                // "D" is the long date pattern of the current UI culture, which in en-US includes
                // the weekday and the month name.
                ShiftDate = TimeCardItemData.ActualDate.ToString("D", CultureInfo.CurrentUICulture);

                // The item is asked about meal-waiver eligibility only when the app version is at
                // least 1.1; below that, CanWaiveMeal is forced to false.
                if (App.Singleton.Version >= 1.1)
                {
                    CanWaiveMeal = TimeCardItemData.CanWaiveMeal();
                }
                else
                {
                    CanWaiveMeal = false;
                }

                SetupGrid();
            }
        }

        /// <summary>
        /// SetupGrid appends labels and never clears ShiftGrid, so it relies on being called once,
        /// after TimeCardItemData is set.
        /// </summary>
        private async void SetupGrid()
        {
            string scheduleIn = "";
            string scheduleOut = "";
            string clockIn = "";
            string clockOut = "";
            string acceptedIn = "";
            string acceptedOut = "";

            // Each time pair is split on '-'. For example, "08:00 - 16:30" gives "08:00" and
            // "16:30" after trimming. Scheduled and accepted cells are filled only when there are
            // exactly two parts; otherwise they stay empty.
            string[] scheduledInOut = TimeCardItemData.ScheduledInOut.Split('-');
            string[] inOut = TimeCardItemData.ClockInOut.Split('-');
            string[] acceptedInOut = TimeCardItemData.AcceptedInOut.Split('-');

            if (scheduledInOut.Length == 2)
            {
                scheduleIn = scheduledInOut[0].Trim();
                scheduleOut = scheduledInOut[1].Trim();
            }
            if (inOut.Length == 2)
            {
                clockIn = inOut[0].Trim();
                clockOut = inOut[1].Trim();
            }
            else if (inOut.Length == 1)
            {
                clockIn = inOut[0].Trim();
            }
            if (acceptedInOut.Length == 2)
            {
                acceptedIn = acceptedInOut[0];
                acceptedOut = acceptedInOut[1];
            }

            // Rows 0 to 2 hold the shift, with the header in column 0 and the in and out times in
            // columns 1 and 2. Add takes column then row, the reverse order of GetLabel's row and
            // col arguments, but both name the same cell.
            ShiftGrid.Children.Add(GetLabel(LanguageStrings.All_Scheduled, 0, 0, "#FFFFFF", "#000000", FontAttributes.None), 0, 0);
            // Scheduled times use grey text. The accepted row below is bold on a light grey
            // background.
            ShiftGrid.Children.Add(GetLabel(scheduleIn, 0, 1, "#FFFFFF", "#A4A6A7", FontAttributes.None), 1, 0);
            ShiftGrid.Children.Add(GetLabel(scheduleOut, 0, 2, "#FFFFFF", "#A4A6A7", FontAttributes.None), 2, 0);
            ShiftGrid.Children.Add(GetLabel(LanguageStrings.TA_Clocked, 1, 0, "#FFFFFF", "#000000", FontAttributes.None), 0, 1);
            ShiftGrid.Children.Add(GetLabel(clockIn, 1, 1, "#FFFFFF", "#000000", FontAttributes.None), 1, 1);
            ShiftGrid.Children.Add(GetLabel(clockOut, 1, 2, "#FFFFFF", "#000000", FontAttributes.None), 2, 1);
            ShiftGrid.Children.Add(GetLabel(LanguageStrings.ESS_Accepted, 2, 0, "#EAECED", "#000000", FontAttributes.Bold), 0, 2);
            ShiftGrid.Children.Add(GetLabel(acceptedIn, 2, 1, "#EAECED", "#000000", FontAttributes.Bold), 1, 2);
            ShiftGrid.Children.Add(GetLabel(acceptedOut, 2, 2, "#EAECED", "#000000", FontAttributes.Bold), 2, 2);

            // Next free row. Breaks and then absences each take three consecutive rows starting at
            // 3. With two breaks and one absence, the breaks fill rows 3 to 8 and the absence
            // fills rows 9 to 11.
            int i = 3;

            // Each break is parsed and styled like the main shift, with the break word appended to
            // each row header.
            foreach (TimeCardItemData breakItem in this.timeCardItemData.Breaks)
            {
                scheduleIn = "";
                scheduleOut = "";
                clockIn = "";
                clockOut = "";
                acceptedIn = "";
                acceptedOut = "";

                string[] breakScheduledInOut = breakItem.ScheduledInOut.Split('-');
                string[] breakInOut = breakItem.ClockInOut.Split('-');
                string[] breakAcceptedInOut = breakItem.AcceptedInOut.Split('-');

                if (breakScheduledInOut.Length == 2)
                {
                    scheduleIn = breakScheduledInOut[0].Trim();
                    scheduleOut = breakScheduledInOut[1].Trim();
                }
                if (breakInOut.Length == 2)
                {
                    clockIn = breakInOut[0].Trim();
                    clockOut = breakInOut[1].Trim();
                }
                else if (breakInOut.Length == 1)
                {
                    clockIn = breakInOut[0].Trim();
                }
                if (breakAcceptedInOut.Length == 2)
                {
                    acceptedIn = breakAcceptedInOut[0];
                    acceptedOut = breakAcceptedInOut[1];
                }

                ShiftGrid.Children.Add(GetLabel(LanguageStrings.All_Scheduled + " " + LanguageStrings.All_Break, i, 0, "#FFFFFF", "#000000", FontAttributes.None), 0, i);
                ShiftGrid.Children.Add(GetLabel(scheduleIn, i, 1, "#FFFFFF", "#A4A6A7", FontAttributes.None), 1, i);
                ShiftGrid.Children.Add(GetLabel(scheduleOut, i, 2, "#FFFFFF", "#A4A6A7", FontAttributes.None), 2, i);
                i++;
                ShiftGrid.Children.Add(GetLabel(LanguageStrings.TA_Clocked + " " + LanguageStrings.All_Break, i, 0, "#FFFFFF", "#000000", FontAttributes.None), 0, i);
                ShiftGrid.Children.Add(GetLabel(clockIn, i, 1, "#FFFFFF", "#000000", FontAttributes.None), 1, i);
                ShiftGrid.Children.Add(GetLabel(clockOut, i, 2, "#FFFFFF", "#000000", FontAttributes.None), 2, i);
                i++;
                ShiftGrid.Children.Add(GetLabel(LanguageStrings.ESS_Accepted + " " + LanguageStrings.All_Break, i, 0, "#EAECED", "#000000", FontAttributes.Bold), 0, i);
                ShiftGrid.Children.Add(GetLabel(acceptedIn, i, 1, "#EAECED", "#000000", FontAttributes.Bold), 1, i);
                ShiftGrid.Children.Add(GetLabel(acceptedOut, i, 2, "#EAECED", "#000000", FontAttributes.Bold), 2, i);
                i++;
            }

            // Absences continue the same row counter after the breaks. The loop variable breakItem
            // holds absence items here.
            foreach (TimeCardItemData breakItem in this.timeCardItemData.Absents)
            {
                scheduleIn = "";
                scheduleOut = "";
                clockIn = "";
                clockOut = "";
                acceptedIn = "";
                acceptedOut = "";

                string[] breakScheduledInOut = breakItem.ScheduledInOut.Split('-');
                string[] breakInOut = breakItem.ClockInOut.Split('-');
                string[] breakAcceptedInOut = breakItem.AcceptedInOut.Split('-');

                if (breakScheduledInOut.Length == 2)
                {
                    scheduleIn = breakScheduledInOut[0].Trim();
                    scheduleOut = breakScheduledInOut[1].Trim();
                }
                if (breakInOut.Length == 2)
                {
                    clockIn = breakInOut[0].Trim();
                    clockOut = breakInOut[1].Trim();
                }
                else if (breakInOut.Length == 1)
                {
                    clockIn = breakInOut[0].Trim();
                }
                if (breakAcceptedInOut.Length == 2)
                {
                    acceptedIn = breakAcceptedInOut[0];
                    acceptedOut = breakAcceptedInOut[1];
                }

                ShiftGrid.Children.Add(GetLabel(LanguageStrings.All_Scheduled + " " + LanguageStrings.Scheduler_Absent, i, 0, "#FFFFFF", "#000000", FontAttributes.None), 0, i);
                ShiftGrid.Children.Add(GetLabel(scheduleIn, i, 1, "#FFFFFF", "#A4A6A7", FontAttributes.None), 1, i);
                ShiftGrid.Children.Add(GetLabel(scheduleOut, i, 2, "#FFFFFF", "#A4A6A7", FontAttributes.None), 2, i);
                i++;
                ShiftGrid.Children.Add(GetLabel(LanguageStrings.TA_Clocked + " " + LanguageStrings.Scheduler_Absent, i, 0, "#FFFFFF", "#000000", FontAttributes.None), 0, i);
                ShiftGrid.Children.Add(GetLabel(clockIn, i, 1, "#FFFFFF", "#000000", FontAttributes.None), 1, i);
                ShiftGrid.Children.Add(GetLabel(clockOut, i, 2, "#FFFFFF", "#000000", FontAttributes.None), 2, i);
                i++;
                ShiftGrid.Children.Add(GetLabel(LanguageStrings.ESS_Accepted + " " + LanguageStrings.Scheduler_Absent, i, 0, "#EAECED", "#000000", FontAttributes.Bold), 0, i);
                ShiftGrid.Children.Add(GetLabel(acceptedIn, i, 1, "#EAECED", "#000000", FontAttributes.Bold), 1, i);
                ShiftGrid.Children.Add(GetLabel(acceptedOut, i, 2, "#EAECED", "#000000", FontAttributes.Bold), 2, i);
                i++;
            }

            ShiftSummary = TimeCardItemData.HoursSummary;
            // Setting Comment also raises HasComment, so any comment-dependent part of the view
            // updates at this point.
            Comment = TimeCardItemData.Comment;

            // A recorded decision (true or false) hides the buttons and shows Accepted or Denied.
            // Any other value of IsAcknowledged falls through to the else branch.
            if (TimeCardItemData.IsAcknowledged == true)
            {
                AcknowledgeVisible = false;
                AcknowledgementLabel.Text = LanguageStrings.All_Accepted;
                AcknowledgementLabel.IsVisible = true;
            }
            else if (TimeCardItemData.IsAcknowledged == false)
            {
                AcknowledgeVisible = false;
                AcknowledgementLabel.Text = LanguageStrings.ESS_Denied;
                AcknowledgementLabel.IsVisible = true;
            }
            else
            {
                // With no decision yet, the buttons follow the employee setting again and the
                // status label is hidden.
                AcknowledgeVisible = App.Singleton.Employee.AcknowledgeTimeCards;
                AcknowledgementLabel.IsVisible = false;
            }
        }

        /// <summary>
        /// The label is wrapped in a ContentView so the background colour and padding fill the
        /// whole cell at a fixed height of 25. Colours are hex strings parsed by Color.FromHex.
        /// </summary>
        private View GetLabel(string text, int row, int col,
            string backgroundColor = "#FFFFFF",
            string fontColor = "#000000",
            FontAttributes fontAttribute = FontAttributes.None)
        {
            ContentView cv = new ContentView();

            cv.Padding = new Thickness(5, 0);
            cv.Margin = 0;
            cv.BackgroundColor = Color.FromHex(backgroundColor);
            cv.HeightRequest = 25;

            Label label = new Label
            {
                Text = text,
                TextColor = Color.FromHex(fontColor),
                FontAttributes = fontAttribute
            };

            cv.Content = label;

            // Row and column are also set on the view itself; the Add overload used by SetupGrid
            // places it in the same cell.
            Grid.SetRow(cv, row);
            Grid.SetColumn(cv, col);

            return cv;
        }

        private void YesClicked(object sender, EventArgs e)
        {
            // A confirmation is asked for only when the app version is at least 6.0 and the system
            // option is on. The dialog's answer is passed to AcceptDecision; otherwise
            // AcceptDecision runs directly with true.
            if ((App.Singleton.Version >= 6.0f) && App.Singleton.SystemOptions.UnacknowlegedConfirmDialogEnabled)
            {
                HelperMethods.Confirm("", App.Singleton.LanguageStrings.AcknowlegeTimeCardMessage, LanguageStrings.All_OK, LanguageStrings.All_Cancel, AcceptDecision);
            }
            else
            {
                AcceptDecision(true);
            }
        }

        /// <summary>
        /// When save is false, as after cancelling the confirmation, nothing changes.
        /// </summary>
        private async void AcceptDecision(bool save)
        {
            if (save)
            {
                // The view shows Accepted before the save completes. If the save returns false, an
                // error is shown and the buttons and label are restored.
                AcknowledgeVisible = false;
                AcknowledgementLabel.Text = LanguageStrings.All_Accepted;
                AcknowledgementLabel.IsVisible = true;

                Boolean success = false;

                // The acknowledgement is sent with an empty comment for the card's reconciliation
                // id.
                try { success = await TimeCardManager.Instance.SaveEmployeeDecision(TimeCardItemData.TAReconciliationID, TimeCardStatus.Acknowledged, "", null); } catch (BadSessionException eee) { HelperMethods.HandleBadSession(eee); return; }

                if (!success)
                {
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError, null);
                    AcknowledgeVisible = App.Singleton.Employee.AcknowledgeTimeCards;
                    AcknowledgementLabel.IsVisible = false;
                }
            }
        }
        
        /// <summary>
        /// The view switches to Denied before the dialog opens. The dialog's Cancelled handler
        /// undoes this, and its Saved handler stores the dispute.
        /// </summary>
        private void NoClicked(object sender, EventArgs e)
        {
            AcknowledgeVisible = false;
            AcknowledgementLabel.Text = LanguageStrings.ESS_Denied;
            AcknowledgementLabel.IsVisible = true;

            DisplayAcknowledgementDialog(TimeCardItemData, false);
        }

        private async void DisplayAcknowledgementDialog(TimeCardItemData timeCard, Boolean isViewOnly)
        {
            // The format string is used without a culture argument, so the current culture decides
            // the weekday and month names.
            string dayOfWeek = timeCard.ActualDate.ToString("dddd, dd MMMM yyyy");
            AcknowledgementDialog dialog = new AcknowledgementDialog(timeCard, App.Singleton.Employee.Name, dayOfWeek, isViewOnly);
            // Saved and Cancelled are attached only when the dialog is editable, so a view-only
            // dialog never changes this view's state.
            if (!isViewOnly)
            {
                dialog.Saved += Dialog_Saved;
                dialog.Cancelled += Dialog_Cancelled;
            }
           
            // The dialog is wrapped in a NavigationPage and pushed modally on the application's
            // main page, not on this view's own navigation.
            await Application.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(dialog));
        }

        private void Dialog_Cancelled(object sender, AcknowledgementEventArgs e)
        {
            // Cancelling the dispute returns the view to its undecided state: the buttons follow
            // the employee setting and the Denied label is hidden.
            AcknowledgeVisible = App.Singleton.Employee.AcknowledgeTimeCards;
            AcknowledgementLabel.IsVisible = false;
        }

        private async void Dialog_Saved(object sender, AcknowledgementEventArgs e)
        {
            // The dispute is saved with status Denied and the comment entered in the dialog.
            // As in AcceptDecision, a bad session is handed to HandleBadSession.
            Boolean success = false;

            try { success = await TimeCardManager.Instance.SaveEmployeeDecision(e.TimeCard.TAReconciliationID, TimeCardStatus.Denied, e.Comment, null); } catch (BadSessionException eee) { HelperMethods.HandleBadSession(eee); return; }
            if (!success)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError, null);
                AcknowledgeVisible = App.Singleton.Employee.AcknowledgeTimeCards;
                AcknowledgementLabel.IsVisible = false;
            }
        }

        /// <summary>
        /// mealWaived has three states. True waives meal 1 if it carries a penalty, and otherwise
        /// meal 2 if that one does. False sends false for both meals, and null sends null for both.
        /// </summary>
        private async void SaveMealWaiver(Boolean? mealWaived, bool wasPrevented)
        {
            Boolean? meal1 = false;
            Boolean? meal2 = false;
            
            if (mealWaived.HasValue && mealWaived.Value == true)
            {
                // Only one meal is flagged even when both carry penalties. For example,
                // Meal1Penalty and Meal2Penalty both true, with mealWaived true, gives meal1 true
                // and meal2 false.
                if (timeCardItemData.Meal1Penalty)
                {
                    meal1 = true;
                }
                else if (timeCardItemData.Meal2Penalty)
                {
                    meal2 = true;
                }
            }
            else if (!mealWaived.HasValue)
            {
                meal1 = null;
                meal2 = null;
            }

            // The date is sent as yyyyMMdd with the invariant culture, so the string does not
            // depend on the device locale.
            await ESSMobile.Managers.TimeCardManagerProxy.SaveMealWaivers(App.Singleton.Employee.Session, timeCardItemData.StoreID, timeCardItemData.EmployeeID, timeCardItemData.ActualDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture), timeCardItemData.ShiftID, meal1, meal2, wasPrevented);
        }
    }
}
