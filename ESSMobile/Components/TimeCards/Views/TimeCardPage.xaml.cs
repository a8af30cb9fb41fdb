/*
 * Shows one fiscal week of time cards and lets the employee acknowledge them. The constructor
 * selects the current fiscal week, and each OnAppearing rebuilds a hidden date picker in the bar
 * that opens when the calendar image is tapped; choosing a date in another fiscal week reloads
 * through GetTimeCards. GetTimeCards fills TimeCardItemData and sums each item's minutes into
 * TimeCardTotal, which SetupAcceptAllSection turns into bound label strings and the visibility of
 * the acknowledge-all button. Selecting a row opens a modal day page whose change event reloads
 * the list, and acknowledging all posts decisions for undecided cards and reloads on success.
 */
using ESS.services.Classes;
using ESSMobile.Classes;
using ESSMobile.Components.TimeCards.Classes;
using ESSMobile.Managers;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeCards.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TimeCardPage : BaseContentView
	{
		/// <summary>
		/// Created once in the constructor and used to fetch the cards of the selected year and
		/// week.
		/// </summary>
		private readonly TimeCardManager timeCardManager;

		/// <summary>
		/// Reads through to the app singleton on every get, so bindings always see the strings the
		/// app currently holds.
		/// </summary>
		public LanguageStrings LanguageStrings
		{
			get
			{
				return App.Singleton.LanguageStrings;
			}
		}

		/// <summary>
		/// Holds the sums of every category across the loaded cards. GetTimeCards replaces it with
		/// a fresh item before summing, so reloads do not add onto old totals.
		/// </summary>
		public TimeCardItem TimeCardTotal { get; set; } 

		private ObservableCollection<TimeCardItemData> timeCardItemData;
		/// <summary>
		/// The setter signals replacement of the whole collection; adds, removes and clears are
		/// signalled by the ObservableCollection itself.
		/// </summary>
		public ObservableCollection<TimeCardItemData> TimeCardItemData
		{
			get
			{
				return this.timeCardItemData;
			}
			set
			{
				this.timeCardItemData = value;
				this.OnPropertyChanged("TimeCardItemData");
			}
		}

		/// <summary>
		/// Week whose cards are shown. It starts as the current week and is replaced when a date is
		/// picked.
		/// </summary>
		private FiscalWeek selectedFiscalWeek;

		/// <summary>
		/// Recreated on each OnAppearing and kept so ClearDatePickers can detach its handler.
		/// </summary>
		private DatePicker datePickerActual;

		private bool acknowledgeTimeCardVisible;
		public bool AcknowledgeTimeCardVisible
		{
			get
			{
				return this.acknowledgeTimeCardVisible;
			}
			set
			{
				this.acknowledgeTimeCardVisible = value;
				this.OnPropertyChanged("AcknowledgeTimeCardVisible");
			}
		}

		private string regularHoursString;
		/// <summary>
		/// Each of these summary strings holds either a localized label plus an hours value or an
		/// empty string when the category has no minutes. Only SetupAcceptAllSection sets them.
		/// </summary>
		public string RegularHoursString
		{
			get
			{
				return this.regularHoursString;
			}
			set
			{
				this.regularHoursString = value;
				this.OnPropertyChanged("RegularHoursString");
			}
		}

		private string holidayString;
		public string HolidayString
		{
			get
			{
				return this.holidayString;
			}
			set
			{
				this.holidayString = value;
				this.OnPropertyChanged("HolidayString");
			}
		}

		private string premiumString;
		public string PremiumString
		{
			get
			{
				return this.premiumString;
			}
			set
			{
				this.premiumString = value;
				this.OnPropertyChanged("PremiumString");
			}
		}

		private string otString;
		public string OTString
		{
			get
			{
				return this.otString;
			}
			set
			{
				this.otString = value;
				this.OnPropertyChanged("OTString");
			}
		}

		private string vacString;
		public string VacString
		{
			get
			{
				return this.vacString;
			}
			set
			{
				this.vacString = value;
				this.OnPropertyChanged("VacString");
			}
		}

		private string sickString;
		public string SickString
		{
			get
			{
				return this.sickString;
			}
			set
			{
				this.sickString = value;
				this.OnPropertyChanged("SickString");
			}
		}

		private string npPaidString;
		public string NPPaidString
		{
			get
			{
				return this.npPaidString;
			}
			set
			{
				this.npPaidString = value;
				this.OnPropertyChanged("NPPaidString");
			}
		}

		private string totalString;
		public string TotalString
		{
			get
			{
				return this.totalString;
			}
			set
			{
				this.totalString = value;
				this.OnPropertyChanged("TotalString");
			}
		}

		/// <summary>
		/// Phones pass doneByDayOnly true when items are built; tablets pass false.
		/// </summary>
		private bool IsTablet { get; set; }

		public TimeCardPage()
		{
			this.IsTablet = (Device.Idiom == TargetIdiom.Tablet);

			this.InitializeComponent();

			// The page is its own binding context, so the XAML binds directly to the properties
			// above.
			this.BindingContext = this;

			this.Title = App.Singleton.LanguageStrings.ESS_TimeCards;

			this.selectedFiscalWeek = HelperMethods.GetFiscalWeekFromDate(DateTime.Now.Date);

			this.timeCardManager = new TimeCardManager();

			this.TimeCardItemData = new ObservableCollection<TimeCardItemData>();

			this.AcknowledgeTimeCardVisible = false;
		}

		public override void OnAppearing()
		{
			// Drops the previous picker and unhooks its handler so repeated appearances do not
			// stack pickers or handlers.
			this.ClearDatePickers();
						                        
			StackLayout titleFrame = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 32d,
				MinimumHeightRequest = 32d,
				WidthRequest = 32d,
				MinimumWidthRequest = 32d
			};

			// The picker is invisible and only opened by the image tap below; starting it at the
			// week's first day makes it open on the week being shown.
			this.datePickerActual = new DatePicker() { IsVisible = false };
			this.datePickerActual.Date = this.GetDateFromSelectedWeek();
			this.datePickerActual.DateSelected += this.DatePickerActual_DateSelected;
						
			var dateImage = new FFImageLoading.Svg.Forms.SvgCachedImage() { Aspect = Aspect.AspectFit, HeightRequest = 32, MinimumHeightRequest = 32 };
			dateImage.SetOnAppTheme<ImageSource>(FFImageLoading.Svg.Forms.SvgCachedImage.SourceProperty, "CalendarWhite.svg", "dark_CalendarWhite.svg");
			var tapGestureRecognizerDate = new TapGestureRecognizer();
			tapGestureRecognizerDate.Tapped += (Sender, e) => {
				this.datePickerActual.Focus();
			};
			dateImage.GestureRecognizers.Add(tapGestureRecognizerDate);

			titleFrame.Children.Add(this.datePickerActual);			
			titleFrame.Children.Add(dateImage);

			this.Bar.Content = titleFrame;
			this.Bar.BindingContext = this;
		}

		/// <summary>
		/// Needs TimeCardTotal and TimeCardItemData already filled by GetTimeCards. Only categories
		/// with positive minutes get a string and count toward the total; zero or negative ones are
		/// blanked and left out.
		/// </summary>
		private void SetupAcceptAllSection()
		{
			int total = 0;

			int otTotal = 0;

			if (this.TimeCardTotal.RegularMinutes > 0)
			{
				this.RegularHoursString = this.LanguageStrings.Scheduler_Regular + ": " + HelperMethods.GetHoursString(this.TimeCardTotal.RegularMinutes);

				total = total + this.TimeCardTotal.RegularMinutes;
			}
			else
			{
				this.RegularHoursString = string.Empty;
			}

			if (this.TimeCardTotal.HolidayMinutes > 0)
			{
				this.HolidayString = this.LanguageStrings.StoreHours_Holiday + ": " + HelperMethods.GetHoursString(this.TimeCardTotal.HolidayMinutes);

				total = total + this.TimeCardTotal.HolidayMinutes;
			}
			else
			{
				this.HolidayString = string.Empty;
			}

			if (this.TimeCardTotal.PremiumMinutes > 0)
			{
				this.PremiumString = this.LanguageStrings.Scheduler_Premium + ": " + HelperMethods.GetHoursString(this.TimeCardTotal.PremiumMinutes);

				total = total + this.TimeCardTotal.PremiumMinutes;
			}
			else
			{
				this.PremiumString = string.Empty;
			}

			// Daily and weekly overtime share one OT string but both count toward the total.
			// Example: regular 2400, daily OT 30, weekly OT 90 gives an OT value for 120 minutes
			// and a total of 2520 minutes.
			if (this.TimeCardTotal.DailyOvertimeMinutes > 0)
			{
				otTotal = otTotal + this.TimeCardTotal.DailyOvertimeMinutes;

				total = total + this.TimeCardTotal.DailyOvertimeMinutes;
			}

			if (this.TimeCardTotal.WeeklyOvertimeMinutes > 0)
			{
				otTotal = otTotal + this.TimeCardTotal.WeeklyOvertimeMinutes;

				total = total + this.TimeCardTotal.WeeklyOvertimeMinutes;
			}

			if (otTotal > 0)
			{
				this.OTString = this.LanguageStrings.TA_OT + ": " + HelperMethods.GetHoursString(otTotal);
			}
			else
			{
				this.OTString = string.Empty;
			}

			// Vacation and sick labels use the names of the activities with these codes; if no
			// such activity exists, those minutes are neither shown nor added to the total.
			Activity vacation = App.Singleton.Activities.Where(a => a.Code == "VACATION").FirstOrDefault();

			Activity sick = App.Singleton.Activities.Where(a => a.Code == "SICK").FirstOrDefault();

			if (this.TimeCardTotal.VacationMinutes > 0 && vacation != null)
			{
				this.VacString = vacation.Name + ": " + HelperMethods.GetHoursString(this.TimeCardTotal.VacationMinutes);

				total = total + this.TimeCardTotal.VacationMinutes;
			}
			else
			{
				this.VacString = string.Empty;
			}

			if (this.TimeCardTotal.SickMinutes > 0 && sick != null)
			{
				this.SickString = sick.Name + ": " + HelperMethods.GetHoursString(this.TimeCardTotal.SickMinutes);

				total = total + this.TimeCardTotal.SickMinutes;
			}
			else
			{
				this.SickString = string.Empty;
			}

			if (this.TimeCardTotal.NPPaidMinutes > 0)
			{
				this.NPPaidString = this.LanguageStrings.Scheduler_NonProductivePaid + ": " + HelperMethods.GetHoursString(this.TimeCardTotal.NPPaidMinutes);

				total = total + this.TimeCardTotal.NPPaidMinutes;
			}
			else
			{
				this.NPPaidString = string.Empty;
			}

			this.TotalString = this.LanguageStrings.All_Total + ": " + HelperMethods.GetHoursString(total);

			// The button appears only when the employee's setting asks for acknowledgement and at
			// least one card has IsAcknowledged still null.
			if (App.Singleton.Employee.AcknowledgeTimeCards)
			{
				if(this.TimeCardItemData.Where(t => t.IsAcknowledged == null).Count() > 0)
				{
					this.AcknowledgeAllButton.IsVisible = true;
				}
				else
				{
					this.AcknowledgeAllButton.IsVisible = false;
				}
			}
			else
			{
				this.AcknowledgeAllButton.IsVisible = false;
			}
		}

		private void ClearDatePickers()
		{
			this.Bar.Content = null;

			if (this.datePickerActual != null)
			{
				try
				{
					this.datePickerActual.DateSelected -= DatePickerActual_DateSelected;
				}
				catch { }

				this.datePickerActual = null;
			}
		}

		/// <summary>
		/// If no week is held, the current week is derived and stored before its start date is
		/// returned.
		/// </summary>
		private DateTime GetDateFromSelectedWeek()
		{
			if (this.selectedFiscalWeek == null)
			{
				this.selectedFiscalWeek = HelperMethods.GetFiscalWeekFromDate(DateTime.Now.Date);
			}

			return this.selectedFiscalWeek.WeekStartingDate;
		}

		/// <summary>
		/// Async void, so callers do not wait for it. The list is cleared and totals reset before
		/// fetching. On a bad session the handler runs and the method returns with an empty list
		/// and zero totals.
		/// </summary>
		public async void GetTimeCards()
		{
			this.ClearData();

			this.TimeCardTotal = new TimeCardItem();

			List<TimeCardItem> timeCards = new List<TimeCardItem>();

			try
			{
				timeCards = await this.timeCardManager.GetTimeCardItems(year: this.selectedFiscalWeek.Year,
																		week: this.selectedFiscalWeek.Week);
			}
			catch (BadSessionException ex)
			{
				HelperMethods.HandleBadSession(ex);
				return;
			}

			// Phones build each item's summary by day only.
			bool doneByDayOnly = !this.IsTablet;

			for (int i = 0; i < timeCards.Count; i++)
			{
				TimeCardItemData item = new TimeCardItemData(timeCards[i], doneByDayOnly);

				item.BuildHoursSummary();

				this.TimeCardItemData.Add(item);

				this.TimeCardTotal.RegularMinutes += item.RegularMinutes;
				this.TimeCardTotal.HolidayMinutes += item.HolidayMinutes;
				this.TimeCardTotal.PremiumMinutes += item.PremiumMinutes;
				this.TimeCardTotal.DailyOvertimeMinutes += item.DailyOvertimeMinutes;
				this.TimeCardTotal.WeeklyOvertimeMinutes += item.WeeklyOvertimeMinutes;
				this.TimeCardTotal.VacationMinutes += item.VacationMinutes;
				this.TimeCardTotal.SickMinutes += item.SickMinutes;
				this.TimeCardTotal.NPPaidMinutes += item.NPPaidMinutes;
			}

			// The totals frame and acknowledge-all section show only when cards came back and the
			// app version is at least 6; otherwise both are hidden.
			if (timeCards != null && timeCards.Count > 0 && App.Singleton.Version >= 6f)
			{
				this.TotalTimeFrame.IsVisible = true;

				this.SetupAcceptAllSection();
			}
			else
			{
				this.TotalTimeFrame.IsVisible = false;

				this.AcknowledgeAllButton.IsVisible = false;
			}
		}

		/// <summary>
		/// The old week is kept so the new one derived from the picked date can be compared against
		/// it; the list reloads only when they differ.
		/// </summary>
		private void DatePickerActual_DateSelected(object sender, DateChangedEventArgs e)
		{
			FiscalWeek fiscalWeek = this.selectedFiscalWeek;

			this.selectedFiscalWeek = HelperMethods.GetFiscalWeekFromDate(e.NewDate);

			if (this.selectedFiscalWeek != fiscalWeek)
			{
				this.GetTimeCards();
			}
		}

		private void ClearData()
		{
			this.TimeCardItemData.Clear();
		}

		/// <summary>
		/// Reads the list's SelectedItem rather than the event args and ignores anything that is
		/// not a TimeCardItemData.
		/// </summary>
		private async void TimeCardSelected(object sender, SelectedItemChangedEventArgs e)
		{
			TimeCardItemData itemData = this.TimeCardsList.SelectedItem as TimeCardItemData;

			if (itemData != null)
			{
				TimeCardDayPage timeCardDayPage = new TimeCardDayPage(itemData.TAReconciliationID, this.selectedFiscalWeek);

				// Subscribing here makes edits saved on the day page refresh this list.
				timeCardDayPage.TimeCardChanged += this.TimecardDayPage_TimeCardChanged;

				await this.Navigation.PushModalAsync(timeCardDayPage);
			}
		}

		private void TimecardDayPage_TimeCardChanged(object sender, EventArgs e)
		{
			this.GetTimeCards();
		}

		/// <summary>
		/// When the system option asks for confirmation, SaveAllAcknowlege is passed as the
		/// callback and receives the user's choice; otherwise it runs at once with true.
		/// </summary>
		private void AcknowlegeAllClicked(object sender, EventArgs e)
		{
			if (App.Singleton.SystemOptions.UnacknowlegedConfirmDialogEnabled)
			{
				HelperMethods.Confirm("", App.Singleton.LanguageStrings.AcknowlegeTimeCardMessage, this.LanguageStrings.All_OK, this.LanguageStrings.All_Cancel, this.SaveAllAcknowlege);
			}
			else
			{
				this.SaveAllAcknowlege(true);
			}
		}

		/// <summary>
		/// A false argument, from a cancelled confirmation, does nothing.
		/// </summary>
		private async void SaveAllAcknowlege(bool save)
		{
			if (save)
			{
				List<TAEmployeeDecision> decisions = new List<TAEmployeeDecision>();

				ObservableCollection<TimeCardItemData> itemsToSave = new ObservableCollection<TimeCardItemData>();

				foreach (TimeCardItemData item in this.TimeCardItemData)
				{
					// Only cards with no decision yet get an Acknowledged decision, keyed by their
					// reconciliation ID.
					if (!item.IsAcknowledged.HasValue)
					{
						TAEmployeeDecision decision = new TAEmployeeDecision();

						decision.TAReconciliationID = item.TAReconciliationID;
						decision.TimeCardStatus = TimeCardStatus.Acknowledged;

						decisions.Add(decision);
					}

					itemsToSave.Add(item);
				}

				if (itemsToSave.Count > 0)
				{
					// The decisions go to the server as a JSON array together with the employee's
					// session.
					string json = JsonConvert.SerializeObject(decisions);

					HelperMethods.ShowBusyIndicator();

					bool result = false;
					try
					{
						result = await TimeCardManagerProxy.SaveAcceptAllTAEmployeeDecisions(App.Singleton.Employee.Session, json);
					}
					catch (BadSessionException ex)
					{
						HelperMethods.HandleBadSession(ex);
						return;
					}

					// The list is reloaded only when the server reports success, which refreshes
					// totals and hides the button once nothing is left undecided.
					if (result) {
						this.GetTimeCards();
					}

					HelperMethods.HideBusyIndicator();
				}
			}
		}
	}
}
