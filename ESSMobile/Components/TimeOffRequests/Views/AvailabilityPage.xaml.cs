/*
 * Loads the employee's weekly availability, lets them edit it, and sends it as a change request
 * with an effective date. OnAppearing fetches the availability through TimeOffRequestManagerProxy
 * and fills the notes, a status label, Days and IsPending, which the XAML binds to because the
 * page is its own BindingContext. SendAvailabilityRequest checks each row and converts its
 * TimeSpan values to whole minutes. It gathers every rule violation into one alert, and it submits
 * only when none are found.
 */
using ESSMobile.Classes;
using ESSMobile.Components.TimeOffRequests.Classes;
using ESSMobile.Managers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeOffRequests.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AvailabilityPage : ContentPage
	{
		#region Public Properties

		/// <summary>
		/// Reads the app-wide string table on every access, so the bound text follows whatever
		/// table App.Singleton holds.
		/// </summary>
		public Fenbero.services.Classes.LanguageStrings LanguageStrings
		{
			get
			{
				return App.Singleton.LanguageStrings;
			}
		}
		private List<DefaultAvailabilityRow> days;
		/// <summary>
		/// Replacing the whole list raises PropertyChanged, so bound views redraw all rows. Changes
		/// inside the list raise nothing here.
		/// </summary>
		public List<DefaultAvailabilityRow> Days
		{
			get
			{
				return days;
			}
			set
			{
				days = value;
				OnPropertyChanged(nameof(Days));
			}
		}
		private bool isPending;
		/// <summary>
		/// Bound by the XAML to show or hide the pending state. It is set after Days, once the data
		/// source is known.
		/// </summary>
		public bool IsPending
        {
            get
			{
				return isPending;
			}
            set
			{
				isPending = value;
				OnPropertyChanged(nameof(IsPending));
			}
        }
		#endregion Public Properties

		#region Constructors

		public AvailabilityPage()
		{
			InitializeComponent();

            On<iOS>().SetUseSafeArea(true);

			try
			{
				// The earliest effective date is the start of the fiscal week containing the date
				// seven days from today, plus the lock days. If that week starts on the 10th and
				// the lock days are 3, the first date that can be picked is the 13th. Any
				// exception is swallowed, so the picker keeps its default range.
				this.EffectiveDatePicker.MinimumDate = HelperMethods.GetFiscalWeekFromDate(DateTime.Today.AddDays(7)).WeekStartingDate.AddDays(App.Singleton.SystemOptions.TimeOffRequestLockDays);
				this.EffectiveDatePicker.Date = EffectiveDatePicker.MinimumDate;
			}
			catch (Exception)
			{
			}

            Title = LanguageStrings.Scheduling_Availability;
			// The page binds to itself, so the XAML binds straight to Days, IsPending and
			// LanguageStrings.
			this.BindingContext = this;
		}
        /// <summary>
        /// This constructor sets only the effective-date range. It sets no safe area, Title or
        /// BindingContext.
        /// </summary>
        public AvailabilityPage(string title)
		{
			InitializeComponent();

			try
			{
				this.EffectiveDatePicker.MinimumDate = HelperMethods.GetFiscalWeekFromDate(DateTime.Today.AddDays(7)).WeekStartingDate.AddDays(App.Singleton.SystemOptions.TimeOffRequestLockDays);
				this.EffectiveDatePicker.Date = EffectiveDatePicker.MinimumDate;
			}
			catch (Exception)
			{
			}
		}

		#endregion Constructors

		#region Public Methods

		async protected override void OnAppearing()
		{
			base.OnAppearing();

			try
			{
				// A BadSessionException is passed to the shared session handler. Other exceptions
				// are not caught here.
				DORLALIA.Services.Foundation.EmployeeManagement.DefaultEmployeeAvailability availability = await TimeOffRequestManagerProxy.GetEmployeeAvailabilityForRequests(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);

				NotesEditor.Text = availability.Notes;

				// A non-empty Requested list takes priority over Default, and the early return
				// keeps IsPending true.
				if (availability.Requested != null && availability.Requested.Count > 0)
				{
					AvailabilityTypeLabel.Text = LanguageStrings.ESS_PendingApproval;
					Days = availability.Requested.Select(x => new DefaultAvailabilityRow(x)).ToList();
					IsPending = true;
					return;
				}

				AvailabilityTypeLabel.Text = LanguageStrings.ESS_DefaultAvailability;
				Days = availability.Default.Select(x => new DefaultAvailabilityRow(x)).ToList();
				IsPending = false;
				return;

			}
			catch (BadSessionException ex)
			{
				HelperMethods.HandleBadSession(ex);
			}
		}

        private void EffectiveDateChanged(object sender, FocusEventArgs e)
        {
        }
        /// <summary>
        /// Focusing the picker opens its date dialog.
        /// </summary>
        void ToggleDatePicker(System.Object sender, System.EventArgs e)
        {
            EffectiveDatePicker.Focus();
        }

        async void SendAvailabilityRequest(System.Object sender, System.EventArgs e)
        {
            string message = string.Empty;
            List<DORLALIA.Services.Foundation.EmployeeManagement.EmployeeAvailabilityRequestDay> availability = new List<DORLALIA.Services.Foundation.EmployeeManagement.EmployeeAvailabilityRequestDay>();

            foreach (DefaultAvailabilityRow day in Days)
            {

                // An End of zero means midnight at the end of the day, so End <= Start is rejected
                // only when End is non-zero. The second window may not start before the first
                // ends. For example, 09:00–17:00 followed by 16:00–20:00 is rejected here.
                if( (day.End.TotalMinutes > 0 && day.End <= day.Start) || (day.SecondRowVisible && (day.StartTwo < day.End || ( day.EndTwo.TotalMinutes > 0 && day.EndTwo <= day.StartTwo ))) )
                {
                    HelperMethods.DisplayAlert(LanguageStrings.Scheduling_Availability, LanguageStrings.TA_EndTimeLessThanStartTime, null);
                    return;
                }

                // Each time is stored as minutes from midnight, so 17:30 becomes 1050.
                DORLALIA.Services.Foundation.EmployeeManagement.EmployeeAvailabilityRequestDay newDay = new DORLALIA.Services.Foundation.EmployeeManagement.EmployeeAvailabilityRequestDay() 
                { 
                    DayOfWeek = day.dayOfWeek, 
                    Start = (short)day.Start.TotalMinutes, 
                    End = (short)day.End.TotalMinutes, 
                    Unavailable = day.Unavailable,
                    StartTwo = day.SecondRowVisible ? ((short?)day.StartTwo.TotalMinutes) : null,
                    EndTwo = day.SecondRowVisible ? ((short?)day.EndTwo.TotalMinutes) : null,
                };

				// A second window is dropped when the day is unavailable or when it repeats the
				// first window exactly.
				if(newDay.Unavailable || (newDay.Start == newDay.StartTwo && newDay.End == newDay.EndTwo))
				{
                    newDay.StartTwo = null;
                    newDay.EndTwo = null;
				}

                // Midnight as an end becomes 1440. For example, 18:00–00:00 is sent as 1080–1440.
                if(newDay.End == 0)
                {
                    newDay.End = 1440;
                }

                // A null EndTwo does not compare equal to 0, so a hidden second window stays null.
                if(newDay.EndTwo == 0)
                {
                    newDay.EndTwo = 1440;
                }

                // Messages build up across all days instead of stopping at the first bad day.
                if (newDay.Start > newDay.End)
                {
                    message += $"{LanguageStrings.EmployeeManagement_StartMustBeAfterEnd} {newDay.DayOfWeek}\n";
                }

                if (day.SecondRowVisible)
                {
                    if (newDay.StartTwo > newDay.EndTwo)
                    {
                        message += $"{LanguageStrings.EmployeeManagement_StartMustBeAfterEnd} {newDay.DayOfWeek}\n";
                    }

                    // Any comparison with a null StartTwo or EndTwo is false. Otherwise this
                    // catches a second window whose start or end lies strictly inside the first:
                    // with 540–1020, a StartTwo of 600 matches.
                    if((newDay.StartTwo > newDay.Start && newDay.StartTwo < newDay.End) || (newDay.EndTwo > newDay.Start && newDay.EndTwo < newDay.End))
                    {
                        message += $"{LanguageStrings.EmployeeManagement_ShiftOverlap} {GetWeekDayLanguageString(day)}\n";
                    }

                    // This catches a second window that fully contains the first, such as 480–1080
                    // around 540–1020.
                    if(newDay.StartTwo < newDay.Start && newDay.EndTwo > newDay.End)
                    {
                        message += $"{LanguageStrings.EmployeeManagement_ShiftOverlap} {GetWeekDayLanguageString(day)}\n";
                    }

                }

                availability.Add(newDay);
            }

            // Any collected problem blocks the whole submission, and every problem is shown in one
            // alert.
            if (message.Length > 0)
            {
                HelperMethods.DisplayAlert(LanguageStrings.Scheduling_Availability, message, null);
                return;
			} else
			{

                try
                {
                    // The effective date is sent as yyyy-MM-dd with the invariant culture, and
                    // missing notes are sent as an empty string.
                    await TimeOffRequestManagerProxy.AddEmployeeAvailabilityRequests(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID, App.Singleton.Employee.StoreID, NotesEditor.Text ?? "", EffectiveDatePicker.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), availability);
                }
                catch (BadSessionException ex)
                {
                    HelperMethods.HandleBadSession(ex);
                    return;
                }

                // After a successful send, the label switches to pending. The rows and IsPending
                // are not reloaded here.
                AvailabilityTypeLabel.Text = LanguageStrings.ESS_PendingApproval;

                HelperMethods.DisplayAlert(LanguageStrings.Scheduling_Availability, LanguageStrings.ESS_Sent, null);
            }

        }

        /// <summary>
        /// Closes the page with PopModalAsync, so the page must have been pushed modally.
        /// </summary>
        async void CloseClicked(System.Object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Maps Sunday through Saturday to Day0 through Day6. Any other value returns an empty
		/// string.
		/// </summary>
		private string GetWeekDayLanguageString(DefaultAvailabilityRow row)
        {
            string dayOfWeek = string.Empty;

            switch (row.dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    dayOfWeek = LanguageStrings.Day0;
                    break;

                case DayOfWeek.Monday:
                    dayOfWeek = LanguageStrings.Day1;
                    break;

                case DayOfWeek.Tuesday:
                    dayOfWeek = LanguageStrings.Day2;
                    break;

                case DayOfWeek.Wednesday:
                    dayOfWeek = LanguageStrings.Day3;
                    break;

                case DayOfWeek.Thursday:
                    dayOfWeek = LanguageStrings.Day4;
                    break;

                case DayOfWeek.Friday:
                    dayOfWeek = LanguageStrings.Day5;
                    break;

                case DayOfWeek.Saturday:
                    dayOfWeek = LanguageStrings.Day6;
                    break;

            }

            return dayOfWeek;
        }

		#endregion Private Methods
	}
}
