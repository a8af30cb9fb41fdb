/*
 * Displays one day's time card for a reconciliation record and lets the employee approve it or
 * dispute it with notes. OnAppearing loads the items for the fiscal week and turns the first
 * item's minute counts into labelled hour strings and a total. It also builds rows of scheduled,
 * clocked and accepted times for the shift and each break, and sets the acknowledgement state. The
 * page is its own BindingContext, so each property raises OnPropertyChanged for the XAML bindings.
 * The Yes, No, Save and Cancel handlers share AcknowledgeAnswer, where null means unanswered, true
 * approved and false disputed; saving an answer raises TimeCardChanged and closes the modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using ESS.services.Classes;
using ESSMobile.Components.TimeCards.Classes;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Common;
using Fenbero.services.Classes;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeCards.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeCardDayPage : ContentPage
    {
        /// <summary>
        /// Exposed so the XAML can bind localized text through the page's BindingContext.
        /// </summary>
        public LanguageStrings LanguageStrings
        {
            get
            {
                return App.Singleton.LanguageStrings;
            }
        }

        /// <summary>
        /// Each bound property stores its value in a backing field and raises OnPropertyChanged
        /// with its own name, so the view refreshes when OnAppearing assigns it.
        /// </summary>
        private string dateString;
        public string DateString
        {
            get
            {
                return dateString;
            }
            set
            {
                dateString = value;
                OnPropertyChanged(nameof(DateString));
            }
        }

        private List<TimeCard> timeCards;
        public List<TimeCard> TimeCards
        {
            get
            {
                return timeCards;
            }
            set
            {
                timeCards = value;
                OnPropertyChanged(nameof(TimeCards));
            }
        }

        /// <summary>
        /// The hour strings stay null unless OnAppearing finds a positive minute count for that
        /// category.
        /// </summary>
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
                OnPropertyChanged(nameof(RegularHoursString));
            }
        }

        private string holidayString;
        public string HolidayString
        {
            get
            {
                return holidayString;
            }
            set
            {
                holidayString = value;
                OnPropertyChanged(nameof(HolidayString));
            }
        }

        private string premiumString;
        public string PremiumString
        {
            get
            {
                return premiumString;
            }
            set
            {
                premiumString = value;
                OnPropertyChanged(nameof(PremiumString));
            }
        }

        private string otString;
        public string OTString
        {
            get
            {
                return otString;
            }
            set
            {
                otString = value;
                OnPropertyChanged(nameof(OTString));
            }
        }

        private string vacString;
        public string VacString
        {
            get
            {
                return vacString;
            }
            set
            {
                vacString = value;
                OnPropertyChanged(nameof(VacString));
            }
        }

        private string sickString;
        public string SickString
        {
            get
            {
                return sickString;
            }
            set
            {
                sickString = value;
                OnPropertyChanged(nameof(SickString));
            }
        }

        private string npPaidString;
        public string NPPaidString
        {
            get
            {
                return npPaidString;
            }
            set
            {
                npPaidString = value;
                OnPropertyChanged(nameof(NPPaidString));
            }
        }

        private string totalString;
        public string TotalString
        {
            get
            {
                return totalString;
            }
            set
            {
                totalString = value;
                OnPropertyChanged(nameof(TotalString));
            }
        }

        /// <summary>
        /// Null while the card is unanswered, true after approval, and false while a dispute is
        /// being entered or after one is saved; every acknowledgement handler branches on this
        /// value.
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
                OnPropertyChanged(nameof(AcknowledgeAnswer));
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
                OnPropertyChanged(nameof(AcknowledgeNotes));
            }
        }

        private string acknowledgementComments;
        public string AcknowledgementComments
        {
            get { return acknowledgementComments; }
            set { acknowledgementComments = value; OnPropertyChanged(nameof(AcknowledgementComments)); }
        }

        private bool acknowledgeTimeCardVisible;
        public bool AcknowledgeTimeCardVisible
        {
            get
            {
                return acknowledgeTimeCardVisible;
            }
            set
            {
                acknowledgeTimeCardVisible = value;
                OnPropertyChanged(nameof(AcknowledgeTimeCardVisible));
            }
        }

        private bool hasNotes;
        public bool HasNotes
        {
            get { return hasNotes; }
            set { hasNotes = value; OnPropertyChanged(nameof(HasNotes)); }
        }

        /// <summary>
        /// Raised after an approval or a saved dispute so the opener can refresh; Cancel and Back
        /// do not raise it.
        /// </summary>
        public event EventHandler<EventArgs> TimeCardChanged;
        private readonly long taReconciliationID;
        private readonly FiscalWeek fiscalWeek;
        /// <summary>
        /// When set, OnAppearing opens the notes editor as if No had been tapped, once loading
        /// finishes.
        /// </summary>
        private bool showNoOptionOnDefault;

        /// <summary>
        /// Builds only the view: with no reconciliation ID or fiscal week OnAppearing fetches
        /// nothing, and BindingContext is left unset.
        /// </summary>
        public TimeCardDayPage()
        {
            InitializeComponent();
        }

        public TimeCardDayPage(long taReconciliationID, FiscalWeek fiscalWeek) : this (taReconciliationID, fiscalWeek, false)
        {
        }
        
        /// <summary>
        /// BindingContext is set to the page itself so the XAML binds to the properties declared
        /// here.
        /// </summary>
        public TimeCardDayPage(long taReconciliationID, FiscalWeek fiscalWeek, bool showNoOption)
        {
            this.taReconciliationID = taReconciliationID;
            this.fiscalWeek = fiscalWeek;
            this.showNoOptionOnDefault = showNoOption;
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);
            BindingContext = this;
        }
        
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            HelperMethods.ShowBusyIndicator();
            try
            {
                // Nothing is fetched unless both a positive reconciliation ID and a fiscal week
                // were given, and only the first returned item is shown.
                if (taReconciliationID > 0 && fiscalWeek != null)
                {
                    var tcItems = await Managers.TimeCardManagerProxy.GetTimeCardItems(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, fiscalWeek.Year, fiscalWeek.Week, taReconciliationID);
                    if (tcItems.Count > 0)
                    {
                        var tcItem = tcItems[0];
                        DateString = tcItem.Date.ToString("dddd, MMMM d, yyyy");

                        // Regular, holiday, premium, both overtime kinds, vacation, sick and
                        // non-productive paid minutes all add to the total. The two overtime kinds
                        // also share one OT line: 480 regular, 30 daily and 15 weekly overtime
                        // minutes give an OT line of 45 and a total of 525, each formatted by
                        // GetHoursString.
                        var totalMinuteCount = 0;
                        var otMinuteCount = 0;
                        if (tcItem.RegularMinutes > 0)
                        {
                            RegularHoursString = $"{LanguageStrings.Scheduler_Regular}: {HelperMethods.GetHoursString(tcItem.RegularMinutes)}";
                            totalMinuteCount += tcItem.RegularMinutes;
                        }

                        if (tcItem.HolidayMinutes > 0)
                        {
                            HolidayString = $"{LanguageStrings.StoreHours_Holiday}: {HelperMethods.GetHoursString(tcItem.HolidayMinutes)}";
                            totalMinuteCount += tcItem.HolidayMinutes;
                        }

                        if (tcItem.PremiumMinutes > 0)
                        {
                            PremiumString = $"{LanguageStrings.Scheduler_Premium}: {HelperMethods.GetHoursString(tcItem.PremiumMinutes)}";
                            totalMinuteCount += tcItem.PremiumMinutes;
                        }

                        if (tcItem.DailyOvertimeMinutes > 0)
                        {
                            otMinuteCount += tcItem.DailyOvertimeMinutes;
                            totalMinuteCount += tcItem.DailyOvertimeMinutes;
                        }

                        if (tcItem.WeeklyOvertimeMinutes > 0)
                        {
                            otMinuteCount += tcItem.WeeklyOvertimeMinutes;
                            totalMinuteCount += tcItem.WeeklyOvertimeMinutes;
                        }
                        if (otMinuteCount > 0)
                        {
                            OTString = $"{LanguageStrings.TA_OT}: {HelperMethods.GetHoursString(otMinuteCount)}";
                        }

                        // Vacation and sick minutes are shown and counted in the total only when
                        // an activity with code VACATION or SICK exists. That activity's Name then
                        // becomes the label.
                        var vacActivity = App.Singleton.Activities.Where(a => a.Code == "VACATION").FirstOrDefault();
                        var sickActivity = App.Singleton.Activities.Where(a => a.Code == "SICK").FirstOrDefault();
                        if (tcItem.VacationMinutes > 0 && vacActivity != null)
                        {
                            VacString = $"{vacActivity.Name}: {HelperMethods.GetHoursString(tcItem.VacationMinutes)}";
                            totalMinuteCount += tcItem.VacationMinutes;
                        }

                        if (tcItem.SickMinutes > 0 && sickActivity != null)
                        {
                            SickString = $"{sickActivity.Name}: {HelperMethods.GetHoursString(tcItem.SickMinutes)}";
                            totalMinuteCount += tcItem.SickMinutes;
                        }

                        if (tcItem.NPPaidMinutes > 0)
                        {
                            NPPaidString = $"{LanguageStrings.Scheduler_NonProductivePaid}: {HelperMethods.GetHoursString(tcItem.NPPaidMinutes)}";
                            totalMinuteCount += tcItem.NPPaidMinutes;
                        }

                        TotalString = $"{LanguageStrings.All_Total}: {HelperMethods.GetHoursString(totalMinuteCount)}";

                        // The first row holds the shift itself. Each break adds a row with the
                        // same three start/end pairs, with the break label added to its headers.
                        var timeCardList = new List<TimeCard>()
                        {
                            new TimeCard()
                            {
                                ScheduledHeader = LanguageStrings.All_Scheduled, ScheduledIn = GetTimeString(tcItem.ScheduledStart), ScheduledOut = GetTimeString(tcItem.ScheduledEnd),
                                ClockedHeader = LanguageStrings.TA_Clocked, ClockedIn = GetTimeString(tcItem.ClockStart), ClockedOut = GetTimeString(tcItem.ClockEnd),
                                AcceptedHeader = LanguageStrings.All_Accepted, AcceptedIn = GetTimeString((short?)tcItem.AcceptedStart), AcceptedOut= GetTimeString((short?)tcItem.AcceptedEnd)
                            }
                        };

                        if (tcItem.Breaks.Any())
                        {
                            foreach (TimeCardItem breakItem in tcItem.Breaks)
                            {
                                timeCardList.Add(new TimeCard()
                                {
                                    ScheduledHeader = LanguageStrings.All_Scheduled + " " + LanguageStrings.All_Break, ScheduledIn = GetTimeString(breakItem.ScheduledStart), ScheduledOut = GetTimeString(breakItem.ScheduledEnd),
                                    ClockedHeader = LanguageStrings.TA_Clocked + " " + LanguageStrings.All_Break, ClockedIn = GetTimeString(breakItem.ClockStart), ClockedOut = GetTimeString(breakItem.ClockEnd),
                                    AcceptedHeader = LanguageStrings.All_Accepted + " " + LanguageStrings.All_Break, AcceptedIn = GetTimeString((short?)breakItem.AcceptedStart), AcceptedOut = GetTimeString((short?)breakItem.AcceptedEnd)
                                });
                            }
                        }

                        // A stored answer hides the notes editor and the Save/Cancel buttons. Yes
                        // then only raises TimeCardChanged and closes, and No only closes.
                        AcknowledgeAnswer = tcItem.IsAcknowledged;
                        if (acknowledgeAnswer != null)
                        {
                            AcknowledgeNotesEditor.IsVisible = false;
                            SaveCancelButtons.IsVisible = false;
                        }

                        AcknowledgeTimeCardVisible = App.Singleton.Employee.AcknowledgeTimeCards;
                        AcknowledgementComments = tcItem.AcknowledgementComment;
                        // HasNotes reflects whether any earlier comment text exists.
                        HasNotes = !string.IsNullOrEmpty(AcknowledgementComments);
                        this.TimeCards = timeCardList;
                    }
                }

                // If the card is already answered, FocusAcknowlegeNotesEditor closes the page
                // instead of opening the editor.
                if (showNoOptionOnDefault)
                {
                    // if touching no option, show notes box
                    FocusAcknowlegeNotesEditor();
                }
            }
            catch (ESSMobile.Classes.BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }
            HelperMethods.HideBusyIndicator();
        }

        private async void BackClicked(object sender, EventArgs e)
        {
            await this.Navigation.PopModalAsync();
        }

        /// <summary>
        /// Turns a nullable minute count into a display time. A missing value becomes an empty cell
        /// rather than midnight.
        /// </summary>
        private string GetTimeString(short? totalMinutes)
        {
            if (!totalMinutes.HasValue)
            {
                return "";
            }
            return GetTimeString((double)totalMinutes.Value);
        }
        
        /// <summary>
        /// Treats the value as minutes after midnight today and formats it with the current
        /// culture's short time pattern. For example, 510 becomes 8:30 AM under en-US and 08:30
        /// under cultures with a 24-hour pattern.
        /// </summary>
        private string GetTimeString(double totalMinutes)
        {
            var date = DateTime.Today;
            date = date.AddMinutes(totalMinutes);
            return date.ToString("t");
        }

        /// <summary>
        /// Only the first saved answer counts; a pending dispute that was never saved can still be
        /// approved. If the card was already answered, this just notifies the caller and closes.
        /// </summary>
        private async void AcknowledgeYesClicked(object sender, EventArgs e)
        {
            // The second case covers a dispute that was started but not saved, which shows as
            // visible Save/Cancel buttons. The answer is set to true before the call, and a bad
            // session returns without notifying or closing.
            if (AcknowledgeAnswer == null || (AcknowledgeAnswer == false && SaveCancelButtons.IsVisible))
            {
                AcknowledgeAnswer = true;
                try
                {
                    await Managers.TimeCardManagerProxy.SaveEmployeeDecision(App.Singleton.Employee.Session,
                    taReconciliationID, TimeCardStatus.Approved, "");
                }
                catch (ESSMobile.Classes.BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                    return;
                }
            }

            this.TimeCardChanged?.Invoke(this, EventArgs.Empty);
            await this.Navigation.PopModalAsync();
        }

        private void AcknowledgeNoClicked(object sender, EventArgs e)
        {
            FocusAcknowlegeNotesEditor();
        }

        /// <summary>
        /// Only an unanswered card enters dispute mode. The answer becomes false, which leaves Yes
        /// able to approve while Save/Cancel are visible, and the editor gets focus. Any existing
        /// answer just closes the page, without awaiting the pop.
        /// </summary>
        private void FocusAcknowlegeNotesEditor()
        {
            if (AcknowledgeAnswer == null)
            {
                AcknowledgeAnswer = false;
                AcknowledgeNotesEditor.Focus();
            }
            else
            {
                this.Navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// Does nothing while the notes are empty. Otherwise it appends the new note to the earlier
        /// comments as HTML. The parts are a &lt;br&gt; separator when comments already exist, the
        /// HTML-encoded employee name in bold with the local time in braces as {yyyy-MM-dd HH:mm},
        /// then the encoded note and a trailing &lt;br&gt;.
        /// </summary>
        private async void SaveAcknowledgementClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(AcknowledgeNotes))
            {
                var notesBuilder = new StringBuilder(AcknowledgementComments);
                if (notesBuilder.Length > 0)
                {
                    notesBuilder.Append("<br>");
                }
                notesBuilder.Append("<b>" + WebUtility.HtmlEncode(App.Singleton.Employee.Name))
                    .Append(string.Format("{{{0:yyyy-MM-dd HH:mm}}}", DateTime.Now))
                    .Append("</b><br>").Append(WebUtility.HtmlEncode(AcknowledgeNotes)).Append("<br>");
                // The combined text replaces AcknowledgementComments before the save. It is sent
                // with the Rejected status, and a bad session returns before the editor is cleared
                // or hidden.
                AcknowledgementComments = notesBuilder.ToString();
                try
                {
                    await Managers.TimeCardManagerProxy.SaveEmployeeDecision(App.Singleton.Employee.Session, taReconciliationID, TimeCardStatus.Rejected, AcknowledgementComments);
                }
                catch (ESSMobile.Classes.BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                    return;
                }
                AcknowledgeNotes = "";
                SaveCancelButtons.IsVisible = false;
                AcknowledgeNotesEditor.IsVisible = false;

                this.TimeCardChanged?.Invoke(this, EventArgs.Empty);
                await this.Navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// Discards the typed note and resets the answer to unanswered, then closes without saving
        /// or raising TimeCardChanged.
        /// </summary>
        private async void CancelAcknowledgementClicked(object sender, EventArgs e)
        {
            AcknowledgeNotes = "";
            AcknowledgeAnswer = null;
            await this.Navigation.PopModalAsync();
        }
    }
}
