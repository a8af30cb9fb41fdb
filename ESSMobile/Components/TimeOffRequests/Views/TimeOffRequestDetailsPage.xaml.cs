/*
 * Shows the details of one time-off request on a page whose XAML binds to the page itself. The
 * request constructor first builds the XAML controls and then fills the string properties from the
 * request. Fields left empty get their label drawn in the muted colour #A4A6A7, and filled ones in
 * black. It then groups the request's days into runs that share a request type and state, and
 * writes one block of labels per run into DaysLayout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DORLALIA.Services.Foundation.Common;
using Fenbero.services.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeOffRequestDetailsPage : BaseContentView
    {
        /// <summary>
        /// These are plain auto-properties, so setting them after BindingContext is assigned would
        /// not refresh the bound labels.
        /// </summary>
        public string Date { get; set; }
        public string CreatedDate { get; set; }
        public string Time { get; set; }
        public string Notes { get; set; }
        public string ResponseNotes { get; set; }
        public string State { get; set; }
        public string CompletedBy { get; set; }
        public string ApprovedTime { get; set; }
        public List<DORLALIA.Services.Foundation.EmployeeManagement.TimeOffRequestDay> Days { get; set; }

        /// <summary>
        /// Stays null when the page is built with the parameterless constructor, which leaves every
        /// detail property unset.
        /// </summary>
        private readonly DORLALIA.Services.Foundation.EmployeeManagement.TimeOffRequest request;

        public TimeOffRequestDetailsPage()
        {
            this.request = null;
            // With a null request, InitializeVariables only sets Title and touches no named
            // control, so calling it before InitializeComponent does no harm here.
            InitializeVariables();
            InitializeComponent();
            this.BindingContext = this; 
        }

        public TimeOffRequestDetailsPage(DORLALIA.Services.Foundation.EmployeeManagement.TimeOffRequest request)
        {
            this.request = request;
            // InitializeComponent has to run before InitializeVariables, because that method sets
            // colours on NotesLabel and the other named labels, which exist only after the XAML is
            // loaded.
            InitializeComponent();
            InitializeVariables();
            CreateDays();
            // The binding context is set last so that the first binding pass reads the values that
            // are already filled in.
            this.BindingContext = this;
        }

        /// <summary>
        /// Formats each request field as display text. When a field is empty, its label gets the
        /// muted colour as a placeholder look.
        /// </summary>
        private void InitializeVariables()
        {
            Title = LanguageStrings.ESS_Request;
            if (request != null)
            {
                // A request with one day shows just request.Date. A request with three days shows
                // request.Date, then " - ", then the date of Days[2], all in the short date
                // format.
                Date = string.Format("{0:d}{1}{2}", 
                    request.Date, request.Days.Count > 1 ? " - " : "", request.Days.Count > 1 ? request.Days[request.Days.Count - 1].Date.ToString("d") : "");
                CreatedDate = request.RequestDate.ToString("d");
                // Times are minutes from midnight, so 0 to 1440 covers the whole day. For example,
                // StartTime 540 and EndTime 1020 become 9:00 AM - 5:00 PM in an en-US culture.
                if (request.StartTime == 0 && request.EndTime == 1440)
                {
                    Time = LanguageStrings.ESS_AllDay;
                }
                else
                {
                    Time = DateTime.Today.AddMinutes(request.StartTime).ToString("t", CultureInfo.CurrentUICulture) + " - " + DateTime.Today.AddMinutes(request.EndTime).ToString("t");
                }
                Notes = request.Notes;
                if (string.IsNullOrEmpty(Notes))
                {
                    NotesLabel.TextColor = Color.FromHex("#A4A6A7");
                }
                else
                {
                    NotesLabel.TextColor = Color.Black;
                }
                ResponseNotes = request.ResponseNotes;
                if (string.IsNullOrEmpty(ResponseNotes))
                {
                    ResponseNotesLabel.TextColor = Color.FromHex("#A4A6A7");
                }
                else
                {
                    ResponseNotesLabel.TextColor = Color.Black;
                }
                State = HelperMethods.GetTranslatedName(request.State);
                CompletedBy = request.ApprovedBy;
                if (string.IsNullOrEmpty(CompletedBy))
                {
                    CompletedByLabel.TextColor = Color.FromHex("#A4A6A7");
                }
                else
                {
                    CompletedByLabel.TextColor = Color.Black;
                }
                // An approved range is shown only when both ends have a value and neither is
                // negative. Otherwise ApprovedTime is empty and its label is greyed out.
                if (request.ApprovedStart != null && request.ApprovedStart > -1 && request.ApprovedEnd != null && request.ApprovedEnd > -1)
                    ApprovedTime = DateTime.Today.AddMinutes(request.ApprovedStart.Value).ToString("t", CultureInfo.CurrentUICulture) + " - " + DateTime.Today.AddMinutes(request.ApprovedEnd.Value).ToString("t");
                else
                    ApprovedTime = "";
                if (string.IsNullOrEmpty(ApprovedTime))
                {
                    ApprovedTimeLabel.TextColor = Color.FromHex("#A4A6A7");
                }
                else
                {
                    ApprovedTimeLabel.TextColor = Color.Black;
                }
                // CreateDays reads this list, so it must be assigned before that method runs.
                Days = request.Days;
            }
        }

        /// <summary>
        /// Walks Days in list order and merges neighbouring entries that have the same RequestType
        /// and State. For types A, A, B, the first two days become one block with a date range and
        /// the third becomes its own block. Blocks are separated by a one-pixel line, with none
        /// after the last block. A null or empty list leaves the layout empty.
        /// </summary>
        private void CreateDays()
        {
            // Clearing first stops a second call from adding the blocks again.
            DaysLayout.Children.Clear();
            if (Days != null && Days.Count > 0)
            {

                DateTime startDate = Days[0].Date;
                DateTime endDate = Days[0].Date;
                byte requestType = Days[0].RequestType;
                TimeOffRequestStates state = Days[0].State;
                for (int i=1; i<Days.Count; i++)
                {
                    // A change in either type or state closes the current run. That run's labels
                    // are written out, and the current day then starts a new run.
                    if (Days[i].RequestType != requestType || Days[i].State != state)
                    {
                        DaysLayout.Children.Add(new Label()
                        {
                            Text = "• " + LanguageStrings.All_Date + ": " + (startDate != endDate ? string.Format("{0:d} - {1:d}", startDate, endDate) : string.Format("{0:d}", startDate))
                        });
                        DaysLayout.Children.Add(new Label()
                        {
                            Text = "• " + LanguageStrings.ESS_Request + ": " + HelperMethods.GetTranslatedName(requestType)
                        });
                        DaysLayout.Children.Add(new Label()
                        {
                            Text = "• " + LanguageStrings.All_State + ": " + GetStateString(state)
                        });
                        DaysLayout.Children.Add(new BoxView()
                        {
                            HeightRequest = 1,
                            BackgroundColor = Color.FromHex("#A4A6A7"),
                            HorizontalOptions = LayoutOptions.FillAndExpand
                        });
                        startDate = Days[i].Date;
                        endDate = Days[i].Date;
                        requestType = Days[i].RequestType;
                        state = Days[i].State;
                    }
                    else
                    {
                        endDate = Days[i].Date;
                    }
                }
                // The loop only writes a run when a change ends it, so the last run is written
                // here. This also covers a single day.
                DaysLayout.Children.Add(new Label()
                {
                    Text = "• " + LanguageStrings.All_Date + ": " + (startDate != endDate ? string.Format("{0:d} - {1:d}", startDate, endDate) : string.Format("{0:d}", startDate))
                });
                DaysLayout.Children.Add(new Label()
                {
                    Text = "• " + LanguageStrings.ESS_Request + ": " + HelperMethods.GetTranslatedName(requestType)
                });
                DaysLayout.Children.Add(new Label()
                {
                    Text = "• " + LanguageStrings.All_State + ": " + GetStateString(state)
                });
            }
        }

        /// <summary>
        /// Any state other than Approved, Denied or Modified is shown as Requested.
        /// </summary>
        private string GetStateString(TimeOffRequestStates state)
        {
            switch (state)
            {
                case TimeOffRequestStates.Approved:
                    return LanguageStrings.EmployeeManagement_Approved;
                case TimeOffRequestStates.Denied:
                    return LanguageStrings.ESS_Denied;
                case TimeOffRequestStates.Modified:
                    return LanguageStrings.ESS_Modified;
                default:
                    return LanguageStrings.EmployeeManagement_Requested;
            }
        }
    }
}
