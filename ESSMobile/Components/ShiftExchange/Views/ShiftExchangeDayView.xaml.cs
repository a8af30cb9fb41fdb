/*
 * Shows shifts offered for exchange and lets the user ask to swap into one of them. On tablets the
 * shifts fill seven weekday columns; on phones they fill one flat list with dates. The constructor
 * stores the shifts, business date, activities and store, and creates empty collections. It then
 * looks up the fiscal week for the date and fills only the collections of the layout chosen by
 * device idiom. The view is its own binding context, so every collection setter raises a property
 * change. Accepting a shift asks for confirmation first. Then it sends the store, the date, the
 * serialized activities and the shift to the exchange manager, and shows the message built from
 * the response.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using ESSMobile.Classes;
using ESSMobile.Components.ShiftExchange.Classes;
using ESSMobile.Managers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ElvoRa.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShiftExchangeDayView : BaseContentView
	{
		int storeID;
		DateTime businessDate;
		/// <summary>
		/// Serialized and sent unchanged with every exchange request, whichever shift is chosen.
		/// </summary>
		List<ESS.services.Classes.ESSEmployeeActivity> activities;
		List<Shift> shifts;
		/// <summary>
		/// Set once in the constructor. Both SetupDayHeaders and SetupWeek read its
		/// WeekStartingDate.
		/// </summary>
		FiscalWeek fiscalWeek;
		/// <summary>
		/// One collection per tablet column, counted from the week's starting weekday rather than
		/// from calendar Sunday.
		/// </summary>
		ObservableCollection<DayItem> day0Data;
		ObservableCollection<DayItem> day1Data;
		ObservableCollection<DayItem> day2Data;
		ObservableCollection<DayItem> day3Data;
		ObservableCollection<DayItem> day4Data;
		ObservableCollection<DayItem> day5Data;
		ObservableCollection<DayItem> day6Data;
		ObservableCollection<DayItem> mobileViewData;

		public ObservableCollection<DayItem> Day0Data
		{
			get
			{
				return day0Data;
			}
			set
			{
				day0Data = value;
				OnPropertyChanged("Day0Data");
			}
		}

		public ObservableCollection<DayItem> Day1Data
		{
			get
			{
				return day1Data;
			}
			set
			{
				day1Data = value;
				OnPropertyChanged("Day1Data");
			}
		}

		public ObservableCollection<DayItem> Day2Data
		{
			get
			{
				return day2Data;
			}
			set
			{
				day2Data = value;
				OnPropertyChanged("Day2Data");
			}
		}

		public ObservableCollection<DayItem> Day3Data
		{
			get
			{
				return day3Data;
			}
			set
			{
				day3Data = value;
				OnPropertyChanged("Day3Data");
			}
		}

		public ObservableCollection<DayItem> Day4Data
		{
			get
			{
				return day4Data;
			}
			set
			{
				day4Data = value;
				OnPropertyChanged("Day4Data");
			}
		}

		public ObservableCollection<DayItem> Day5Data
		{
			get
			{
				return day5Data;
			}
			set
			{
				day5Data = value;
				OnPropertyChanged("Day5Data");
			}
		}

		public ObservableCollection<DayItem> Day6Data
		{
			get
			{
				return day6Data;
			}
			set
			{
				day6Data = value;
				OnPropertyChanged("Day6Data");
			}
		}

		public ObservableCollection<DayItem> MobileViewData
		{
			get { return mobileViewData; }
			set
			{
				mobileViewData = value;
				OnPropertyChanged("MobileViewData");
			}
		}

		public ShiftExchangeDayView(List<Shift> shifts,DateTime businessDate,List<ESS.services.Classes.ESSEmployeeActivity> activities,int storeID)
		{
			InitializeComponent();

            Title = App.Singleton.LanguageStrings.ESS_ShiftExchange;
			BindingContext = this;
			this.shifts = shifts;
			this.businessDate = businessDate;
			this.activities = activities;
			this.storeID = storeID;
			// Set through the properties, so bindings pick up the new instances. They must exist
			// before the setup methods add to them.
			Day0Data = new ObservableCollection<DayItem>();
			Day1Data = new ObservableCollection<DayItem>();
			Day2Data = new ObservableCollection<DayItem>();
			Day3Data = new ObservableCollection<DayItem>();
			Day4Data = new ObservableCollection<DayItem>();
			Day5Data = new ObservableCollection<DayItem>();
			Day6Data = new ObservableCollection<DayItem>();
			MobileViewData = new ObservableCollection<DayItem>();
			// Must come before the idiom branch, because both tablet setup calls depend on it.
			fiscalWeek = HelperMethods.GetFiscalWeekFromDate(businessDate);
			if (Device.Idiom == TargetIdiom.Tablet)
			{
				ShiftExchangeTabletView.IsVisible = true;
				ShiftExchangeMobileView.IsVisible = false;
				SetupDayHeaders(businessDate);
				SetupWeek(shifts);
			}
			else
			{
				ShiftExchangeMobileView.IsVisible = true;
				ShiftExchangeTabletView.IsVisible = false;
				SetupDayMobileView(shifts);
			}
		}

		/// <summary>
		/// Adds one item per shift, in input order with no sorting. WeekDate is the shift's
		/// business date as a short date in the current culture ("d").
		/// </summary>
		void SetupDayMobileView(List<Shift> shifts)
		{
			for (int i = 0; i < shifts.Count; i++)
			{
				var dayItem = new DayItem(shifts[i]);
				dayItem.WeekDate = shifts[i].BusinessDate.ToString("d");
				MobileViewData.Add(dayItem);
			}
		}

		void SetupDayHeaders(DateTime businessDate)
		{
			// The date comes from WeekStartingDate, but the day name comes from the FirstDayOfWeek
			// option. The offsets 7 to 13 stay non-negative before the modulo. For example, with
			// FirstDayOfWeek Monday (1), Header1 gets (7+1)%7=1, Monday, and Header7 gets
			// (13+1)%7=0, Sunday.
			Header1.Text = fiscalWeek.WeekStartingDate.ToShortDateString() + "," + CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)((7 + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
			Header2.Text = fiscalWeek.WeekStartingDate.AddDays(1).ToShortDateString() + "," + CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)((8 + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
			Header3.Text = fiscalWeek.WeekStartingDate.AddDays(2).ToShortDateString() + "," + CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)((9 + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
			Header4.Text = fiscalWeek.WeekStartingDate.AddDays(3).ToShortDateString() + "," + CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)((10 + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
			Header5.Text = fiscalWeek.WeekStartingDate.AddDays(4).ToShortDateString() + "," + CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)((11 + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
			Header6.Text = fiscalWeek.WeekStartingDate.AddDays(5).ToShortDateString() + "," + CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)((12 + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
			Header7.Text = fiscalWeek.WeekStartingDate.AddDays(6).ToShortDateString() + "," + CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)((13 + (int)App.Singleton.SystemOptions.FirstDayOfWeek) % 7));
		}

		void SetupWeek(List<Shift> shifts)
		{
			for (int i = 0; i < shifts.Count; i++)
			{
				var dayItem = new DayItem(shifts[i]);

				// Columns are keyed by weekday counted from the weekday of WeekStartingDate, so
				// Day0Data holds the weekday shown in Header1. Shifts on the same weekday from
				// different weeks land in the same column.
				switch ((DayOfWeek)(((int)shifts[i].BusinessDate.DayOfWeek - (int)fiscalWeek.WeekStartingDate.DayOfWeek + 7) % 7))
				{
					// The DayOfWeek names here only stand for offsets 0 to 6 from the week start.
					// For example, with a week starting Wednesday (3) and a shift on Friday (5),
					// (5-3+7)%7=2 matches Tuesday, so the shift goes to Day2Data, the third
					// column.
					case DayOfWeek.Sunday:
						Day0Data.Add(dayItem);
						break;
					case DayOfWeek.Monday:
						Day1Data.Add(dayItem);
						break;
					case DayOfWeek.Tuesday:
						Day2Data.Add(dayItem);
						break;
					case DayOfWeek.Wednesday:
						Day3Data.Add(dayItem);
						break;
					case DayOfWeek.Thursday:
						Day4Data.Add(dayItem);
						break;
					case DayOfWeek.Friday:
						Day5Data.Add(dayItem);
						break;
					case DayOfWeek.Saturday:
						Day6Data.Add(dayItem);
						break;
				}
			}
		}

		/// <summary>
		/// Entry point for accepting an item. The exchange runs only when the confirmation callback
		/// reports true, and cancelling does nothing.
		/// </summary>
		public void AcceptShiftExchange(DayItem item)
		{
			HelperMethods.Confirm("", App.Singleton.LanguageStrings.ESS_ExchangeToThisShift, LanguageStrings.All_OK, LanguageStrings.All_Cancel, result =>
			{
				if (result)
				{
					ExchangeShift(item);
				}
			});
		}

		/// <summary>
		/// Async void, so callers cannot await it or see its outcome. The response is only shown to
		/// the user through DisplayAlert.
		/// </summary>
		async void ExchangeShift(DayItem item)
		{
			try
			{
				// Sends the view's business date as yyyy-MM-dd, not the selected shift's date.
				// Both payloads are serialized with ISO dates, and the shift also uses
				// EmployeeActivityConverter. The last argument is passed as null.
				var swapResponse = await new ShiftExchangeManager().ExchangeShift(storeID, businessDate.ToString("yyyy-MM-dd"),
																					JsonConvert.SerializeObject(activities, Formatting.None, new IsoDateTimeConverter()),
																					JsonConvert.SerializeObject(item.Shift, Formatting.None, new IsoDateTimeConverter(), new EmployeeActivityConverter()), null);
				HelperMethods.DisplayAlert("", HelperMethods.GetExchangeShiftMessage(swapResponse), null);
            }
            catch (BadSessionException ex)
            {
                // Only BadSessionException is caught here, and it is handed to HandleBadSession.
                // No other exception type is handled in this method.
                HelperMethods.HandleBadSession(ex);
            }
		}
	}
}
