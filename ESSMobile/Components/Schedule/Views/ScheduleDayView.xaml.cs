/*
 * Builds a one-day schedule screen from the shifts passed in, turning each ShiftData into a bound
 * ShiftCard with 12-hour start and end times, net worked time and joined activity names. A date up
 * to today makes the time-card action available, and a later date makes the exchange action
 * available, subject to the employee's ShiftExchangeEnabled flag. The button handlers act only on
 * the first card. The time-card action looks up a reconciliation ID and opens a TimeCardDayView.
 * Exchange and post first check for paid activity, ask for confirmation, then call
 * ShiftExchangeManager. Navigation uses MainTabbedPage when App.Singleton.Version is 3.0 or
 * higher, and MainPage otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ESS.services.Classes;
using DORLALIA.Services.Foundation.Base.Fiscal;
using ESSMobile;
using ESSMobile.Managers;
using ESSMobile.Components.Schedule.Classes;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;
using Fenbero.services.Classes;
using Newtonsoft.Json;
using ESSMobile.Components.TimeCards.Views;
using ESSMobile.Components.ShiftExchange.Views;

namespace ESSMobile.Components.Schedule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScheduleDayView : BaseContentView
	{
		/// <summary>
		/// All three managers are created in the constructor and reused by every handler.
		/// </summary>
		private readonly ScheduleManager scheduleManager;
		private readonly ShiftExchangeManager shiftExchangeManager;

		/// <summary>
		/// Set from the date in the constructor, then reset to false before the cards are built, so
		/// each card's ShiftExchangeVisible copies false.
		/// </summary>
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
				OnPropertyChanged("ShiftExchangeButtonVisible");
			}
		}

		private bool timecardButtonVisible;
		public bool TimeCardButtonVisible
		{
			get
			{
				return timecardButtonVisible;
			}
			set
			{
				timecardButtonVisible = value;
				OnPropertyChanged("TimeCardButtonVisible");
			}
		}

		/// <summary>
		/// Bound through BindingContext = this, so replacing the collection raises a change
		/// notification for the list.
		/// </summary>
		private ObservableCollection<ShiftCard> shiftCard;
		public ObservableCollection<ShiftCard> ShiftCard
		{
			get
			{
				return this.shiftCard;
			}
			set
			{
				this.shiftCard = value;
				OnPropertyChanged(nameof(ShiftCard));
			}
		}

		private readonly TimeCardManager timecardManager;
		/// <summary>
		/// Used as the fiscal-week source by TimeCardClicked and overwritten by
		/// ExchangeShiftConfirm, which also fills currentActivities and currentShiftStoreID; -1
		/// marks that no store has been picked.
		/// </summary>
		private DateTime currentShiftDate;
		private List<ESSEmployeeActivity> currentActivities;
		private int currentShiftStoreID;

		public LanguageStrings LanguageStrings
		{
			get
			{
				return App.Singleton.LanguageStrings;
			}
		}

		public ScheduleDayView(List<ShiftData> shifts, DateTime shiftDate)
		{
			InitializeComponent();

			ExchangeShiftButton.IsVisible = App.Singleton.Employee.ShiftExchangeEnabled;
			PostShiftButton.IsVisible = App.Singleton.Employee.ShiftExchangeEnabled;

			this.BindingContext = this;
			this.scheduleManager = new ScheduleManager();
			this.shiftExchangeManager = new ShiftExchangeManager();
			this.timecardManager = new TimeCardManager();

			this.Title = App.Singleton.LanguageStrings.ESS_Schedule;

			// Whole DateTime values are compared, so a shiftDate later than midnight today counts
			// as a future date.
			if (shiftDate <= DateTime.Today)
			{
				this.TimeCardButtonVisible = true;
				this.ShiftExchangeButtonVisible = false;
			}
			else
			{
				this.TimeCardButtonVisible = false;
				this.ShiftExchangeButtonVisible = true;
			}

			currentShiftDate = shiftDate;
			// Day and month names follow the current culture.
			CurrentDateSchedule.Text = currentShiftDate.ToString("dddd, dd MMMM yyyy");

			ShiftCard = new ObservableCollection<ShiftCard>();

			ShiftCard.Clear();

			ShiftExchangeButtonVisible = false;
			ButtonViewButtom.IsVisible = true;
			if (shiftDate <= DateTime.Today)
			{
				TimeCardButton.IsVisible = true;
				ShiftExchangeButton.IsVisible = false;
			}
			else
			{
				TimeCardButton.IsVisible = false;
				ShiftExchangeButton.IsVisible = App.Singleton.Employee.ShiftExchangeEnabled;
			}

			// Card IDs are the list positions, so the first shift gets ID 0.
			for (int i = 0; i < shifts.Count; i++)
			{
				ShiftCard shift = new ShiftCard()
				{
					ID = i,
					StoreName = shifts[i].StoreCodeName,
					StartTimeHeader = App.Singleton.LanguageStrings.AtAGlance_StartTime,
					EndTimeHeader = App.Singleton.LanguageStrings.AtAGlance_EndTime,
				};
				// Start and End are minutes after midnight, for example 540 becomes 09:00 AM and
				// 1020 becomes 05:00 PM.
				shift.StartTime = DateTime.Today.Add(TimeSpan.FromMinutes(shifts[i].Start)).ToString("hh:mm tt");
				shift.EndTime = DateTime.Today.Add(TimeSpan.FromMinutes(shifts[i].End)).ToString("hh:mm tt");

				// Activities whose looked-up code is "UB" are subtracted; with Start 540, End 1020
				// and one 30-minute UB, 480 - 30 = 450 minutes gives "7:30". Only Hours and
				// Minutes are formatted, so a total of 24 hours or more drops the whole days.
				var unpaidLunches = shifts[i].Activities.Where(x => App.Singleton.FindActivity(x.ActivityID).Code == "UB");
				var totalUnpaidLunchMinutes = unpaidLunches.Sum(x => x.End - x.Start);
				TimeSpan time = TimeSpan.FromMinutes((shifts[i].End - shifts[i].Start) - totalUnpaidLunchMinutes);

				shift.TotalTime = String.Format("{0}:{1:00}", time.Hours, time.Minutes);
				shift.TotalHeader = App.Singleton.LanguageStrings.All_Total;
				var activityNames = string.Join(Environment.NewLine, shifts[i].ActivityNames);
				shift.ActivityNamesList = shifts[i].ActivityNames;
				shift.ActivityNames = activityNames;
				shift.TimeCardHeader = LanguageStrings.ESS_TimeCards;
				shift.ExchangeShiftHeader = LanguageStrings.Scheduler_ExchangeShift;
				shift.PostShiftHeader = LanguageStrings.ESS_PostShift;
				// These flags are copied once, so later changes to the view properties do not
				// reach existing cards.
				shift.TimeCardVisible = TimeCardButtonVisible;
				shift.ShiftExchangeVisible = ShiftExchangeButtonVisible;
				// The source ShiftData is kept so the click handlers can read date, store, start
				// time and activities.
				shift.ShiftData = shifts[i];
				ShiftCard.Add(shift);
			}

			currentActivities = new List<ESSEmployeeActivity>();
			currentShiftStoreID = -1;
		}

		async public void TimeCardClicked(ShiftCard shift)
		{
			// Start is converted with Convert.ToInt16 and the date is sent as a culture-dependent
			// short date; when the returned ID is 0 or less, nothing is shown.
			var timeCardReconciliationID = await this.timecardManager.GetTAReconciliationID(shift.ShiftData.StoreID, Convert.ToInt16(shift.ShiftData.Start), shift.ShiftData.Date.ToShortDateString());
			if (timeCardReconciliationID > 0)
			{
				// The week comes from currentShiftDate, which ExchangeShiftConfirm may have
				// changed since the constructor ran.
				var timeCardListFiscalWeek = HelperMethods.GetFiscalWeekFromDate(this.currentShiftDate);
				if (App.Singleton.Version >= 3.0)
				{
					TimeCardDayView timecardDayView = new TimeCardDayView(timeCardListFiscalWeek.Year, timeCardListFiscalWeek.Week, timeCardReconciliationID);

					App.Singleton.MainTabbedPage.PushView(timecardDayView);
				}
				else
				{
					App.Singleton.MainPage.PushView(new TimeCardDayView(timeCardListFiscalWeek.Year, timeCardListFiscalWeek.Week, timeCardReconciliationID));
				}
			}
		}

		public void ExchangeShiftClicked(ShiftCard shift)
		{
			// Without a paid activity the shift is rejected before any confirmation prompt.
			if (!HelperMethods.IsPaidPresent(shift.ShiftData.Activities))
			{
				HelperMethods.DisplayAlert("", LanguageStrings.ESS_ThisShiftCannotBePostedOrExchanged);
				return;
			}

			HelperMethods.Confirm("", App.Singleton.LanguageStrings.ESS_ExchangeShift, LanguageStrings.All_OK, LanguageStrings.All_Cancel,
				(bool result) =>
				{
					if (result)
					{
						ExchangeShiftConfirm(shift);
					}
				});
		}

		async public void ExchangeShiftConfirm(ShiftCard shift)
		{
			// Fields are set before the await, so the values passed to ShiftExchangeDayView are
			// the ones for this shift.
			currentShiftDate = shift.ShiftData.Date;
			currentActivities = shift.ShiftData.Activities;
			currentShiftStoreID = shift.ShiftData.StoreID;

			// The date is sent as yyyy-MM-dd and the activities as a JSON array; a null result
			// shows nothing.
			DORLALIA.Services.Foundation.EmployeeManagement.ExchangeShiftRequestResult result = await shiftExchangeManager.ExchangeShiftRequest(shift.ShiftData.StoreID, shift.ShiftData.Date.ToString("yyyy-MM-dd"), JsonConvert.SerializeObject(shift.ShiftData.Activities));
			if (result != null)
			{
				if (result.Result != DORLALIA.Services.Foundation.Common.ExchangeShiftRequestResult.Success)
				{
					HelperMethods.DisplayAlert("", HelperMethods.GetExchangeShiftResultMessage(result.Result));
				}
				else
				{
					if (App.Singleton.Version >= 3.0)
					{
						App.Singleton.MainTabbedPage.PushView(new ShiftExchangeDayView(result.Shifts, currentShiftDate, currentActivities, currentShiftStoreID));
					}
					else
					{
						App.Singleton.MainPage.PushView(new ShiftExchangeDayView(result.Shifts, currentShiftDate, currentActivities, currentShiftStoreID));
					}
				}
			}
		}

		public void PostShiftClicked(ShiftCard shift)
		{
			if (!HelperMethods.IsPaidPresent(shift.ShiftData.Activities))
			{
				HelperMethods.DisplayAlert("", LanguageStrings.ESS_ThisShiftCannotBePostedOrExchanged);
				return;
			}

			HelperMethods.Confirm("", App.Singleton.LanguageStrings.ESS_PostShiftQuestion, LanguageStrings.All_OK, LanguageStrings.All_Cancel,
				(bool result) =>
				{
					if (result)
					{
						PostShiftConfirm(shift);
					}
				});
		}

		public void PostShiftConfirm(ShiftCard shift)
		{
			// The outcome comes back through the PostShiftCompleted callback instead of a return
			// value.
			shiftExchangeManager.PostShift(shift.ShiftData.Date.ToString("yyyy-MM-dd"), JsonConvert.SerializeObject(shift.ShiftData.Activities), shift.ShiftData.StoreID, PostShiftCompleted);
		}

		public void PostShiftCompleted(PostShiftResult result)
		{
			HelperMethods.DisplayAlert("", HelperMethods.GetPostShiftResultMessage(result));
		}

		/// <summary>
		/// Clearing the selection lets the same row be tapped again; that clearing raises this
		/// event again with null, which the early return ignores.
		/// </summary>
		void TimeCardSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// don't do anything if we just de-selected the row
			if (e.SelectedItem == null)
			{
				return;
			}

			((ListView)sender).SelectedItem = null;
		}

		private void TimeCardButtonClicked(object sender, EventArgs e)
		{
			// An empty collection makes the button a no-op; otherwise only the first shift of the
			// day is used.
			if (ShiftCard.Count > 0)
			{
				TimeCardClicked(ShiftCard[0]);
			}
		}

		private void ExchangeShiftButtonClicked(object sender, EventArgs e)
		{
			if (ShiftCard.Count > 0)
			{
				ExchangeShiftClicked(ShiftCard[0]);
			}
		}

		private void PostShiftButtonClicked(object sender, EventArgs e)
		{
			if (ShiftCard.Count > 0)
			{
				PostShiftClicked(ShiftCard[0]);
			}
		}
	}
}
