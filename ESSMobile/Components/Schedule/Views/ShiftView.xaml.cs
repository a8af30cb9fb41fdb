/*
 * Shows one scheduled shift and lets the employee act on it: review and acknowledge or dispute its
 * time card, post it, or exchange it for another shift. The constructor turns the shift's
 * minute-based times into display strings and builds one row per activity. While doing so it adds
 * up the paid minutes into the total duration. The click handlers then call the time card and
 * shift exchange proxies and push results into notifying properties that the XAML binds to, since
 * BindingContext is the view itself. TimeCardClicked must run first, because it stores the
 * reconciliation ID that the acknowledge and dispute handlers send.
 */
using ESSMobile.Classes;
using ESS.services.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Fenbero.services.Classes;
using ESSMobile.Managers;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.Base.Fiscal;
using ESSMobile.Components.Schedule.Classes;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Text;

namespace ESSMobile.Components.Schedule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftView : ContentView
    {
        // Shift being displayed
        readonly private ShiftData shift;

        /// <summary>
        /// Forwards to the app-wide strings object, so the XAML and handlers read the current
        /// language without a copy held here.
        /// </summary>
        public LanguageStrings LanguageStrings
        {
            get
            {
                return App.Singleton.LanguageStrings;
            }
        }

        #region Bindable Properties

        /// <summary>
        /// The get-only properties below are assigned only in the constructor, before
        /// BindingContext is set, so they need no change notification.
        /// </summary>
        public string DateString { get; }

        public string StoreCodeName { get; }

        public string ShiftStart { get; }

        public string ShiftEnd { get; }                

        public string TotalShiftDuration { get; }
        
        /// <summary>
        /// It is never changed after construction, so TimeCardClicked hides the button through its
        /// named element instead.
        /// </summary>
        public bool TimeCardButtonVisible { get; }
        
        private bool timeCardSectionVisible;
        /// <summary>
        /// Turned on only after time card items load, and only if the employee's
        /// AcknowledgeTimeCards flag is set.
        /// </summary>
        public bool AcknowledgeTimeCardVisible
        {
            get
            {
                return acknowledgeTimeCardVisible;
            }
            set
            {
                acknowledgeTimeCardVisible = value;
                OnPropertyChanged();
            }
        }

        public bool TimeCardSectionVisible
        {
            get
            {
                return timeCardSectionVisible;
            }
            set
            {
                timeCardSectionVisible = value;
                OnPropertyChanged();
            }
        }
        private string scheduledInString;

        public string ScheduledInString
        {
            get
            {
                return scheduledInString;
            }
            set
            {
                scheduledInString = value;
                OnPropertyChanged();
            }
        }
        private string scheduledOutString;

        public string ScheduledOutString
        {
            get
            {
                return scheduledOutString;
            }
            set
            {
                scheduledOutString = value;
                OnPropertyChanged();
            }
        }
        private string clockedInString;

        public string ClockedInString
        {
            get
            {
                return clockedInString;
            }
            set
            {
                clockedInString = value;
                OnPropertyChanged();
            }
        }
        private string clockedOutString;

        public string ClockedOutString
        {
            get
            {
                return clockedOutString;
            }
            set
            {
                clockedOutString = value;
                OnPropertyChanged();
            }
        }
        private string acceptedInString;

        public string AcceptedInString
        {
            get
            {
                return acceptedInString;
            }
            set
            {
                acceptedInString = value;
                OnPropertyChanged();
            }
        }
        private string acceptedOutString;

        public string AcceptedOutString
        {
            get
            {
                return acceptedOutString;
            }
            set
            {
                acceptedOutString = value;
                OnPropertyChanged();
            }
        }
        private string regularHoursString;

        public string RegularHoursString
        {
            get
            {
                return regularHoursString;
            }
            set
            {
                regularHoursString = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Null means not yet answered, true acknowledged, false disputed; the Yes and No handlers
        /// act only while it is null.
        /// </summary>
        private bool? acknowledgeAnswer;

        public bool? AcknowledgeAnswer
        {
            get
            {
                return acknowledgeAnswer;
            }
            set
            {
                acknowledgeAnswer = value;
                OnPropertyChanged();
            }
        }
        private string acknowledgeNotes;

        public string AcknowledgeNotes
        {
            get
            {
                return acknowledgeNotes;
            }
            set
            {
                acknowledgeNotes = value;
                OnPropertyChanged();
            }
        }
        private bool shiftExchangeButtonVisible;

        public bool ShiftExchangeButtonVisible
        {
            get
            {
                return shiftExchangeButtonVisible;
            }
            set
            {
                shiftExchangeButtonVisible = value;
                OnPropertyChanged();
            }
        }
        private bool shiftExchangeVisible;

        public bool ShiftExchangeVisible
        {
            get
            {
                return shiftExchangeVisible;
            }
            set
            {
                shiftExchangeVisible = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Filled from a successful exchange request and shown in AvailableShiftsLayout through its
        /// code-built template.
        /// </summary>
        private List<Shift> shiftExchangeAvailableShifts;

        public List<Shift> ShiftExchangeAvailableShifts
        {
            get
            {
                return shiftExchangeAvailableShifts;
            }
            set
            {
                shiftExchangeAvailableShifts = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Backing field for AcknowledgeTimeCardVisible.
        /// </summary>
        private bool acknowledgeTimeCardVisible;
        /// <summary>
        /// Holds the accumulated comment text with its HTML tags; SaveAcknowledgementClicked
        /// appends to it and sends the whole text back.
        /// </summary>
        private string acknowledgementComments;

        public string AcknowledgementComments
        {
            get
            {
                return acknowledgementComments;
            }
            set
            {
                acknowledgementComments = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Stays -1 until TimeCardClicked fetches it; the save handlers pass it as the record to
        /// update, and only values above zero lead on to loading time card items.
        /// </summary>
        private long taReconciliationID = -1;
        /// <summary>
        /// True when AcknowledgementComments had text at load, so the XAML can show or hide the
        /// earlier comments.
        /// </summary>
        private bool hasNotes;

        public bool HasNotes
        {
            get
            {
                return hasNotes;
            }
            set
            {
                hasNotes = value;
                OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Parameterless form: templates and binding only, with no shift, so every shift-derived
        /// property keeps its default.
        /// </summary>
        public ShiftView()
        {
            InitializeComponent();
            // The item templates are built in code (ShiftView.ItemTemplates.cs).
            BindableLayout.SetItemTemplate(CommentsLayout, CreateDiscussionItemTemplate());
            BindableLayout.SetItemTemplate(AvailableShiftsLayout, CreateAvailableShiftTemplate());
            BindingContext = this;
        }

        // Regular shift constructor.
        public ShiftView(ShiftData shift)
        {
            InitializeComponent();
            // The item templates are built in code (ShiftView.ItemTemplates.cs).
            BindableLayout.SetItemTemplate(CommentsLayout, CreateDiscussionItemTemplate());
            BindableLayout.SetItemTemplate(AvailableShiftsLayout, CreateAvailableShiftTemplate());

            // With a null shift the view is left blank, and the shift field stays null for the
            // handlers.
            if (shift != null)
            {
                this.shift = shift;
                // Gives the full weekday, month name, two-digit day and four-digit year in the
                // current culture.
                DateString = shift.Date.ToString("dddd, MMMM dd, yyyy");
                StoreCodeName = shift.StoreCodeName;
                // Start and End are minutes after midnight; for example 540 added to today's
                // midnight gives 09:00, printed in the culture's short time pattern ("t").
                ShiftStart = DateTime.Today.AddMinutes(shift.Start).ToString("t");
                ShiftEnd = DateTime.Today.AddMinutes(shift.End).ToString("t");

                #region Activities setup

                // Each call adds a row and, for paid activities, adds to totalMinuteScheduled, so
                // the loop must finish before the duration is computed.
                foreach (ESSEmployeeActivity activity in shift.Activities)
                {
                    ActivitiesLayout.Children.Add(GetActivityLayout(activity));
                }
                

                // Only paid activities count, so the total can be shorter than End minus Start of
                // the shift.
                TimeSpan span = TimeSpan.FromMinutes(totalMinuteScheduled);

                // TotalHours is used instead of Hours so spans over a day do not wrap: 510 minutes
                // gives "8:30", and 1500 minutes gives "25:00" rather than "1:00".
                TotalShiftDuration = $"{(int)Math.Floor(span.TotalHours)}:{span.Minutes.ToString("D2")}";

                // Today's or past shifts offer the time card; future shifts offer exchange only
                // when the employee has it enabled, otherwise neither button shows.
                if (shift.Date <= DateTime.Today)
                {
                    TimeCardButtonVisible = true;
                    ShiftExchangeButtonVisible = false;
                }
                else if (App.Singleton.Employee.ShiftExchangeEnabled)
                {
                    TimeCardButtonVisible = false;
                    ShiftExchangeButtonVisible = true;
                }
                else
                {
                    TimeCardButtonVisible = false;
                    ShiftExchangeButtonVisible = false;
                }

                // Starts unanswered; TimeCardClicked replaces it with the stored answer from the
                // server.
                AcknowledgeAnswer = null;
                #endregion
            }

            BindingContext = this;
        }

        /// <summary>
        /// Its initializer runs before any constructor body, so it is zero when the activity loop
        /// starts adding to it.
        /// </summary>
        private double totalMinuteScheduled = 0;

        // Builds view for the given shift activity
        private View GetActivityLayout(ESSEmployeeActivity employeeActivity)
        {
            // Looks up the activity's name and Paid flag in the app's activity list by ID.
            Activity activity = App.Singleton.Activities.FirstOrDefault(x => x.ActivityID == employeeActivity.ActivityID);
            if (activity != null)
            {
                StackLayout layout = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0 };

                layout.Children.Add(new Label()
                {
                    Text = "•",
                    WidthRequest = 25,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                });

                layout.Children.Add(new Label()
                {
                    Text = $"{activity.Name} - {DateTime.Today.AddMinutes(employeeActivity.Start):t} - {DateTime.Today.AddMinutes(employeeActivity.End):t}",
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                });

                // "== true" treats anything but a true flag as unpaid; for example Start 540 and
                // End 780 adds 240 minutes.
                if (activity.Paid == true)
                {
                    totalMinuteScheduled += employeeActivity.End - employeeActivity.Start;
                }

                return layout;
            }

            // An unknown activity ID gets an empty placeholder, so it takes no space and adds no
            // minutes.
            return new ContentView() { Margin = 0, Padding = 0 };
        }

        // Time Card clicked - Display Acknowledge option
        private async void TimeCardClicked(object sender, EventArgs e)
        {
            // Does nothing when the view was made without a shift.
            if (shift != null)
            {
                HelperMethods.ShowBusyIndicator();
                try
                {
                    // The shift start is converted to a 16-bit value for this call; a session
                    // error hands off to HandleBadSession and stops the load.
                    taReconciliationID = await TimeCardManagerProxy.GetTAReconciliationID(App.Singleton.Employee.Session, shift.StoreID, App.Singleton.Employee.EmployeeID, shift.Date.ToDateString(), Convert.ToInt16(shift.Start));
                }
                catch (BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                    return;
                }

                // Zero or negative means no reconciliation record, so only the button is hidden
                // below.
                if (taReconciliationID > 0)
                {
                    // The time card query works by fiscal year and week, so the shift's date is
                    // mapped to its fiscal week first.
                    FiscalWeek fiscalWeek = HelperMethods.GetFiscalWeekFromDate(shift.Date);

                    if (fiscalWeek != null)
                    {
                        List<TimeCardItem> timecardItems = new List<TimeCardItem>();
                        try
                        {
                            timecardItems = await TimeCardManagerProxy.GetTimeCardItems(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, fiscalWeek.Year, fiscalWeek.Week, taReconciliationID);
                        }
                        catch (BadSessionException ex)
                        {
                            HelperMethods.HandleBadSession(ex);
                            return;
                        }

                        // Only the first returned item is shown; an empty list leaves the section
                        // hidden.
                        if (timecardItems.Count > 0)
                        {
                            TimeCardItem timeCardItem = timecardItems[0];
                            AcknowledgeAnswer = timeCardItem.IsAcknowledged;
                            // An answer already on record locks the form by hiding the notes
                            // editor and save/cancel buttons.
                            if (AcknowledgeAnswer != null)
                            {
                                AcknowledgeNotesEditor.IsVisible = false;
                                SaveCancelButtons.IsVisible = false;
                            }

                            AcknowledgeTimeCardVisible = App.Singleton.Employee.AcknowledgeTimeCards;

                            AcknowledgementComments = timeCardItem.AcknowledgementComment;
                            if (string.IsNullOrEmpty(AcknowledgementComments))
                            {
                                HasNotes = false;
                            }
                            else
                            {
                                HasNotes = true;
                            }

                            ScheduledInString = GetTimeString(timeCardItem.ScheduledStart);
                            ScheduledOutString = GetTimeString(timeCardItem.ScheduledEnd);
                            ClockedInString = GetTimeString(timeCardItem.ClockStart);
                            ClockedOutString = GetTimeString(timeCardItem.ClockEnd);
                            AcceptedInString = GetTimeString((short?)timeCardItem.AcceptedStart);
                            AcceptedOutString = GetTimeString((short?)timeCardItem.AcceptedEnd);
                            // Each time goes through GetTimeString, so a missing value shows as an
                            // empty string; regular hours use the hours format, so more than 24
                            // hours does not wrap.
                            RegularHoursString = GetHoursString(timeCardItem.RegularMinutes);

                            TimeCardSectionVisible = true;
                        }
                    }
                }

                // Hidden whether or not data was found, so the lookup runs at most once for this
                // view.
                TimeCardButton.IsVisible = false;

                HelperMethods.HideBusyIndicator();
            }
        }

        // Convert minutes to an hh:mm DateTime string
        private string GetTimeString(short? totalMinutes)
        {
            // A null time maps to an empty string instead of midnight.
            if (totalMinutes == null)
            {
                return "";
            }

            return GetTimeString((double)totalMinutes.Value);
        }
        
        private string GetTimeString(double totalMinutes)
        {
            return DateTime.Today.AddMinutes(totalMinutes).ToString("t");
        }

        // Convert minutes to hh:mm hours string
        private string GetHoursString(int totalMinutes)
        {
            // Same format as TotalShiftDuration: 125 minutes gives "2:05", with minutes padded to
            // two digits.
            TimeSpan span = TimeSpan.FromMinutes(totalMinutes);

            return $"{(int)Math.Floor(span.TotalHours)}:{span.Minutes.ToString("D2")}";
        }

        // Set AcknowledgeAnswer and lock screen if this is the first time this has been answered
        private async void AcknowledgeYesClicked(object sender, EventArgs e)
        {
            // Setting the answer before the await means a second tap finds it non-null and does
            // not save twice.
            if (AcknowledgeAnswer == null)
            {
                AcknowledgeAnswer = true;

                try
                {
                    // An acknowledgement sends an empty comment, so earlier comments are not added
                    // to in this path.
                    await TimeCardManagerProxy.SaveEmployeeDecision(App.Singleton.Employee.Session, taReconciliationID, TimeCardStatus.Acknowledged, "");
                }
                catch (BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                    return;
                }
            }
        }

        // Set AcknowledgeAnswer, switch to Dispute mode, and lock if first time answered
        private void AcknowledgeNoClicked(object sender, EventArgs e)
        {
            // Nothing is saved here; the dispute is sent only when notes are entered and saved.
            if (AcknowledgeAnswer == null)
            {
                AcknowledgeAnswer = false;

                // Moves focus to the notes editor, since a dispute is saved only with notes.
                AcknowledgeNotesEditor.Focus();
            }
        }

        // Append the entered notes to the comments and save the dispute
        private async void SaveAcknowledgementClicked(object sender, EventArgs e)
        {            
            // Empty notes do nothing, so a dispute cannot be saved without text.
            if (!string.IsNullOrEmpty(AcknowledgeNotes))
            {                
                // Starts from the earlier comments, adding a "<br>" separator only when there is
                // earlier text.
                StringBuilder ackComments = new StringBuilder(AcknowledgementComments);
                if (ackComments.Length > 0)
                {
                    ackComments.Append("<br>");
                }

                // Adds a bold header of the employee name with the timestamp in literal braces
                // (the tripled braces in the interpolation), then the notes, each followed by
                // "<br>".
                ackComments.Append("<b>" + App.Singleton.Employee.Name).Append($"{{{DateTime.Now:yyyy-MM-dd HH:mm}}}").Append("</b>").Append("<br>").Append(AcknowledgeNotes).Append("<br>");

                AcknowledgementComments = ackComments.ToString();

                try
                {
                    await TimeCardManagerProxy.SaveEmployeeDecision(App.Singleton.Employee.Session, taReconciliationID, TimeCardStatus.Disputed, AcknowledgementComments);
                }
                catch (BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                    return;
                }

                // Clearing the notes and hiding the editor and buttons only after a successful
                // save keeps the text if the session fails.
                AcknowledgeNotes = "";

                SaveCancelButtons.IsVisible = false;
                AcknowledgeNotesEditor.IsVisible = false;                
            }               
            
        }

        private async void CancelAcknowledgementClicked(object sender, EventArgs e)
        {
            // Resetting the answer to null lets the employee choose again before the modal is
            // closed.
            AcknowledgeNotes = "";
            AcknowledgeAnswer = null;

            await Navigation.PopModalAsync();
        }

        // Exchange Shifts
        private async void ExchangeShiftClicked(object sender, EventArgs e)
        {
            // A shift with no paid activity, as judged by IsPaidPresent, cannot be posted or
            // exchanged.
            if (!HelperMethods.IsPaidPresent(shift.Activities))
            {
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_ThisShiftCannotBePostedOrExchanged, null);
            }
            else
            {

                // Turns the callback-based Confirm dialog into an awaitable bool, so the handler
                // can pause until the user answers.
                TaskCompletionSource<bool> exchangeConfirmSource = new TaskCompletionSource<bool>();
                HelperMethods.Confirm("", App.Singleton.LanguageStrings.ESS_ExchangeShift, LanguageStrings.All_OK, LanguageStrings.All_Cancel, result =>
                {
                    exchangeConfirmSource.SetResult(result);
                });
                if (await exchangeConfirmSource.Task)
                {


                    HelperMethods.ShowBusyIndicator();

                    // Both imported namespaces define a type with this name, so the full name
                    // selects the request's result object; the enum it is compared with below
                    // comes from Common.
                    DORLALIA.Services.Foundation.EmployeeManagement.ExchangeShiftRequestResult exchangeResult = null;
                    try
                    {
                        exchangeResult = await ShiftExchangeManagerProxy.ExchangeShiftRequest(App.Singleton.Employee.Session,
                            shift.Date.ToString("yyyy-MM-dd"), JsonConvert.SerializeObject(shift.Activities), App.Singleton.Employee.EmployeeID,
                            shift.StoreID);
                    }
                    catch (BadSessionException ex)
                    {
                        HelperMethods.HandleBadSession(ex);
                        return;
                    }

                    HelperMethods.HideBusyIndicator();
                    // A null result does nothing more, so the view stays open with the busy
                    // indicator already hidden.
                    if (exchangeResult != null)
                    {
                        // On failure the reason is shown and the modal closed; on success the
                        // exchange section replaces the button and lists the offered shifts.
                        if(exchangeResult.Result != DORLALIA.Services.Foundation.Common.ExchangeShiftRequestResult.OK)
                        {
                            HelperMethods.DisplayAlert("", HelperMethods.GetExchangeShiftResultMessage(exchangeResult.Result), null);
                            await Navigation.PopModalAsync();
                        }
                        else
                        {
                            ShiftExchangeVisible = true;
                            ShiftExchangeButtonVisible = false;
                            ShiftExchangeAvailableShifts = exchangeResult.Shifts;
                        }
                    }

                }
            }
        }

        // Post shift
        private async void PostShiftClicked(object sender, EventArgs e)
        {
            if (!HelperMethods.IsPaidPresent(shift.Activities))
            {
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_ThisShiftCannotBePostedOrExchanged, null);
            }
            else
            {

                TaskCompletionSource<bool> postConfirmSource = new TaskCompletionSource<bool>();
                HelperMethods.Confirm("", App.Singleton.LanguageStrings.ESS_PostShiftQuestion, LanguageStrings.All_OK, LanguageStrings.All_Cancel, result =>
                {
                    postConfirmSource.SetResult(result);
                });
                if (await postConfirmSource.Task)
                {
                    HelperMethods.ShowBusyIndicator();

                    // Assigned by the call; the default only matters if the call throws.
                    PostShiftResult postResult = PostShiftResult.OK;
                    try
                    {
                        postResult = await ShiftExchangeManagerProxy.PostShift(App.Singleton.Employee.Session,
                        shift.Date.ToString("yyyy-MM-dd"), JsonConvert.SerializeObject(shift.Activities), App.Singleton.Employee.EmployeeID,
                        shift.StoreID);
                    }
                    catch (BadSessionException ex)
                    {
                        HelperMethods.HandleBadSession(ex);
                        return;
                    }

                    // The outcome message is shown for every result, and the modal closes
                    // afterwards.
                    HelperMethods.DisplayAlert("", HelperMethods.GetPostShiftResultMessage(postResult), null);
                    ShiftExchangeButtonVisible = false;

                    HelperMethods.HideBusyIndicator();
                    await Navigation.PopModalAsync();

                }
            }
        }

        // Accept-button event handler
        public async void AcceptClicked(Shift takenShift)
        {
            // The Any check keeps First below from throwing on a shift with no activities.
            if (shift != null && shift.Activities.Any())
            {

                HelperMethods.ShowBusyIndicator();

                ExchangeShiftResult exchangeResult = ExchangeShiftResult.OK;
                try
                {
                    // The store comes from the first activity rather than from the shift; both
                    // shifts are sent as JSON with ISO dates, and the taken shift also uses
                    // EmployeeActivityConverter.
                    exchangeResult = await ShiftExchangeManagerProxy.ExchangeShift(App.Singleton.Employee.Session,
                        shift.Activities.First().StoreID, shift.Date.ToString("yyyy-MM-dd"),
                        JsonConvert.SerializeObject(shift.Activities, new IsoDateTimeConverter()),
                        App.Singleton.Employee.EmployeeID,
                        JsonConvert.SerializeObject(takenShift, new IsoDateTimeConverter(), new EmployeeActivityConverter()));
                }
                catch (BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                    return;
                }

                HelperMethods.HideBusyIndicator();

                HelperMethods.DisplayAlert("", HelperMethods.GetExchangeShiftMessage(exchangeResult), null);
                await Navigation.PopModalAsync();
            }
        }
    }
}
