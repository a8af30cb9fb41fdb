/*
 * Drives the soft-clock screen: each time it appears it loads today's schedule and either lists
 * the scheduled shifts or, when there are none but stores exist, shows a store-code entry. Before
 * each save, the device position is read into Longitude and Latitude along with a geoErrorCode of
 * 0 or 1. The store comes from the entered code, matched by ValidateStoreCode (which also sets
 * storeIDNoSchedule), or from the schedule. Depending on App.Singleton.Version and the first
 * zone's SoftClockAlert, a store confirmation and a break check through GetBreakMinutes and
 * ClockIn may come first. Every save reports back through SaveClockInCompleted, which shows the
 * result on the main thread.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using ESS.services.Classes;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using ESSMobile;
using ESSMobile.Classes;
using System.Collections.ObjectModel;
using ESSMobile.Managers;
using ESSMobile.Components.SoftClock.Classes;

namespace ESSMobile.Components.SoftClock.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SoftClockPage : BaseContentView
	{
		private readonly SoftClockManager softClockManager;
		/// <summary>
		/// Filled only by Refresh when today has no shifts, and searched by ValidateStoreCode for
		/// the entered code.
		/// </summary>
		private List<SoftClockStore> storesForSoftClock;
		/// <summary>
		/// True until SetupSchedule finds shifts; every clock-in method uses it to choose the
		/// entered-store-code path over the schedule path.
		/// </summary>
		private bool isNoSchedule;
		private string enteredStoreCode;
		/// <summary>
		/// Stays -1 until ValidateStoreCode matches a code; after that it is the StoreID sent for
		/// no-schedule clock-ins and break lookups.
		/// </summary>
		private int storeIDNoSchedule;

		/// <summary>
		/// Set as strings from the last successful position read; if a later read fails they keep
		/// their earlier values and geoErrorCode 1 is sent with them.
		/// </summary>
		private string Longitude;
		private string Latitude;

		public string EnteredStoreCode
		{
			get { return this.enteredStoreCode; }
			set
			{
				this.enteredStoreCode = value;
				// Raising the change lets the bound entry empty itself when SaveClockInCompleted
				// clears the code.
				OnPropertyChanged("EnteredStoreCode");
			}
		}

		/// <summary>
		/// Today's shifts as stored by SetupSchedule; with a single entry, that entry supplies the
		/// store for the page's own clock button.
		/// </summary>
		private List<ScheduleEvent> employeeSchedule;

		private ObservableCollection<SoftClockScheduleList> softClockScheduleLists;

		public ObservableCollection<SoftClockScheduleList> SoftClockScheduleLists
		{
			get { return this.softClockScheduleLists; }
			set
			{
				this.softClockScheduleLists = value;
				OnPropertyChanged("SoftClockScheduleLists");
			}
		}

		public SoftClockPage()
		{
			InitializeComponent();

			// Binds the XAML to this page's own properties, such as EnteredStoreCode and
			// SoftClockScheduleLists.
			BindingContext = this;

			this.Title = App.Singleton.LanguageStrings.ESS_Clock;

			ClockInOutButton.Text = App.Singleton.LanguageStrings.ESS_ClockIn;

			ClockInOutButtonView.IsVisible = true;

			softClockManager = new SoftClockManager();
			storesForSoftClock = new List<SoftClockStore>();

			// Assumes there is no schedule until Refresh finds one.
			isNoSchedule = true;

			EnteredStoreCode = "";
			storeIDNoSchedule = -1;

			employeeSchedule = new List<ScheduleEvent>();

			SoftClockScheduleLists = new ObservableCollection<SoftClockScheduleList>();
		}

		public override async void OnAppearing()
		{
			base.OnAppearing();

			HelperMethods.ShowBusyIndicator();
			// The busy indicator stays up for the whole reload.
			await Refresh();
			HelperMethods.HideBusyIndicator();
		}

		private async Task Refresh()
		{
			try
			{
				// Cleared first so that repeated appearances don't add the same rows twice.
				this.SoftClockScheduleLists.Clear();

				//get the schedule
				List<ScheduleEvent> schedule = await softClockManager.GetScheduleForSoftClock(DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"), null);

				// The request above passes today as both start and end, so only today's shifts
				// come back; with none, the store list decides whether the code entry appears at
				// all.
				if (schedule.Count == 0)
				{
					//get the stores
					//if we have any stores, show the stores; otherwise, we just let the manager page handle all clock-in/outs
					List<SoftClockStore> stores = await softClockManager.GetStoresForSoftClock(null);

					// With no shifts and no stores, neither view is shown.
					if (stores.Count > 0)
					{
						NoScheduleContentView.IsVisible = true;
						storesForSoftClock = stores;

						NoScheduleShift.Text = App.Singleton.LanguageStrings.ESS_ScheduledShift;

						CurrentDate.Text = DateTime.Today.ToLongDateString();

						StoreCodeEnter.Text = App.Singleton.LanguageStrings.ESS_NoStoreCode;

					}

				}
				else
				{
					SetupSchedule(schedule);
				}


			}
			catch (BadSessionException bseEx)
			{
				HelperMethods.HandleBadSession(bseEx);
			}

		}

		/// <summary>
		/// Switches to the shift view and builds one bound row per schedule entry.
		/// </summary>
		private void SetupSchedule(List<ScheduleEvent> schedule)
		{
			isNoSchedule = false;

			NoScheduleContentView.IsVisible = false;
			ScheduleView.IsVisible = true;

			CurrentDateSchedule.Text = DateTime.Now.ToString("dddd, dd MMMM yyyy");

			this.employeeSchedule = schedule;

			bool clockInOutButtonVisible = false;

			// With several shifts each row gets its own button, handled by
			// SoftClockClockInClicked, and the page button is hidden; with one shift the page
			// button stays.
			if (schedule.Count > 1) //if multiple parts
			{
				clockInOutButtonVisible = true;

				ClockInOutButtonView.IsVisible = false;
			}

			for (int i = 0; i < schedule.Count; i++)
			{
				SoftClockScheduleList clockSchedule = new SoftClockScheduleList { StoreName = schedule[i].Store, StartTimeHeader = App.Singleton.LanguageStrings.AtAGlance_StartTime, EndTimeHeader = App.Singleton.LanguageStrings.AtAGlance_EndTime };

				DateTime dt = DateTime.Today;

				// Start and End are minutes past midnight: Start 540 gives 09:00 AM and End 1020
				// gives 05:00 PM.
				dt = dt.Add(TimeSpan.FromMinutes(schedule[i].Start));

				clockSchedule.StartTime = dt.ToString("hh:mm tt");

				dt = DateTime.Today;
				dt = dt.Add(TimeSpan.FromMinutes(schedule[i].End));

				clockSchedule.EndTime = dt.ToString("hh:mm tt");

				clockSchedule.TotalHeader = App.Singleton.LanguageStrings.All_Total;
				clockSchedule.ActivityCode = schedule[i].Activities;

				clockSchedule.IsClockInOutButtonVisible = clockInOutButtonVisible;

				clockSchedule.StoreID = schedule[i].StoreID;
				clockSchedule.ClockInOutButtonHeader = App.Singleton.LanguageStrings.ESS_ClockIn;

				clockSchedule.StoreCode = schedule[i].StoreCode;

				// End 1020 minus Start 540 is 480 minutes, shown as 8:00; Hours leaves out whole
				// days, so the text only covers spans under 24 hours.
				TimeSpan ts = TimeSpan.FromMinutes(schedule[i].End - schedule[i].Start);

				clockSchedule.TotalTime = String.Format("{0}:{1:00}", ts.Hours, ts.Minutes);


				SoftClockScheduleLists.Add(clockSchedule);
			}

		}


		//clock button function that runs on clock in/out button click
		private async void SaveClockIn(object sender, EventArgs e)
		{

			#region Location code
			// 0 means a position was read; 1 means that availability, enablement or the read
			// itself failed.
			int geoErrorCode = 0;

			if (IsLocationAvailable())
			{
				if (IsLocationEnabled())
				{

					geoErrorCode = 0;

					Position pos = await GetLocation();

					if (pos != null)
					{
						this.Longitude = pos.Longitude.ToString();
						this.Latitude = pos.Latitude.ToString();
					}
					else
					{
						geoErrorCode = 1;//no position available ( no gps on device)
					}

				}
				else
				{
					geoErrorCode = 1;//GPS disabled on device
				}

			}
			else
			{
				geoErrorCode = 1;//error in geolocation ie; plugin not configured
			}
			#endregion

			//if stores
			if (isNoSchedule)
			{
				// On the store-code path the code must be non-empty and match a loaded store
				// before anything is saved.
				if (string.IsNullOrEmpty(EnteredStoreCode))
				{
					HelperMethods.DisplayAlert("", App.Singleton.LanguageStrings.ESS_NoStoreCode);
				}
				else
				{
					//get the storeId from the storeCode
					SoftClockStore scs = ValidateStoreCode();

					//if store code / landmark not valid
					if (scs == null)
					{
						HelperMethods.DisplayAlert("", App.Singleton.LanguageStrings.ESS_InvalidStoreCode);
					}
					else
                    {
						//check to see if we need to do the additional confirmation
						if (App.Singleton.Version >= 2)
                        {
							// From Version 2 the user must confirm the matched store's code and
							// name; answering No saves nothing.
							HelperMethods.Confirm(LanguageStrings.ESS_SoftClock, LanguageStrings.ESS_ConfirmStore + Environment.NewLine + scs.StoreCode + " " + scs.Name, LanguageStrings.All_Yes, LanguageStrings.All_No, async (bool result) =>
							{
								//if confirm
								if (result == true)
								{
									//if 3.3+ and option enabled
									if (App.Singleton.Version >= 3 && App.Singleton.Zones[0].SoftClockAlert == true)
									{
										//get the time of the last punch... if exists...modal popup return... prompt user to confirm... then save clockIn
										GetBreakMinutes();
									}
									else
                                    {
										try
										{
											// storeIDNoSchedule was set by the ValidateStoreCode
											// call above.
											await softClockManager.SaveClockIn(storeIDNoSchedule, EnteredStoreCode, Longitude, Latitude, geoErrorCode, isNoSchedule, SaveClockInCompleted);
										}
										catch (BadSessionException bseEx)
										{
											HelperMethods.HandleBadSession(bseEx);
										}
									}

								}
							});
						}
						else
                        { 
							//save clock for store and store only
							try
							{
								await softClockManager.SaveClockIn(storeIDNoSchedule, EnteredStoreCode, Longitude, Latitude, geoErrorCode, isNoSchedule, SaveClockInCompleted);
							}
							catch (BadSessionException bseEx)
							{
								HelperMethods.HandleBadSession(bseEx);
							}
						}
					}

				}

			}
			else
			{
				//2.2 or below = 1 store per employee can clock
				if ((employeeSchedule.Count == 1 && App.Singleton.Version < 3) || (App.Singleton.Version >= 3 && App.Singleton.Zones[0].SoftClockAlert == false))
				{
					try
					{
						// This is the schedule path without the break check, and the first shift's
						// store is used.
						await softClockManager.SaveClockIn(employeeSchedule[0].StoreID, employeeSchedule[0].StoreCode, Longitude, Latitude, geoErrorCode, isNoSchedule, SaveClockInCompleted);
					}
					catch (BadSessionException bseEx)
					{
						HelperMethods.HandleBadSession(bseEx);
					}
				}
				else if (App.Singleton.Version >= 3 && App.Singleton.Zones[0].SoftClockAlert == true)
				{
					// The break check runs first; GetBreakMinutes then calls ClockIn, which reads
					// the location again.
					GetBreakMinutes();
				}
			}
		}

		/// <summary>
		/// Row-level clock-in on a day with several shifts; it saves straight to the row's store,
		/// with no confirmation or break check.
		/// </summary>
		public async void SoftClockClockInClicked(SoftClockScheduleList clockSchedule)
		{

			#region Location code
			int geoErrorCode = 0;

			if (IsLocationAvailable())
			{
				if (IsLocationEnabled())
				{

					geoErrorCode = 0;

					Position pos = await GetLocation();

					if (pos != null)
					{
						this.Longitude = pos.Longitude.ToString();
						this.Latitude = pos.Latitude.ToString();
					}
					else
					{
						geoErrorCode = 1;//no position available ( no gps on device)
					}

				}
				else
				{
					geoErrorCode = 1;//GPS disabled on device
				}

			}
			else
			{
				geoErrorCode = 1;//error in geolocation ie; plugin not configured
			}
			#endregion
			// The result comes back through SaveClockInCompleted.
			try
			{
				await softClockManager.SaveClockIn(clockSchedule.StoreID, clockSchedule.StoreCode, Longitude, Latitude, geoErrorCode, isNoSchedule, SaveClockInCompleted);
			}
			catch (BadSessionException bseEx)
			{
				HelperMethods.HandleBadSession(bseEx);
			}


		}

		/// <summary>
		/// Passed to SoftClockManager.SaveClockIn as the result callback; the work is moved to the
		/// main thread because it shows alerts and changes a bound property.
		/// </summary>
		void SaveClockInCompleted(string code)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				// Only "1" counts as success; any other code shows the IP-out-of-range message.
				if (code == "1")
				{
					string eventLog = App.Singleton.Employee.EmployeeNumber + " " + App.Singleton.Employee.Name + Environment.NewLine;
					string eventLogCode = App.Singleton.LanguageStrings.ESS_TimeClockPunchConfirmed + Environment.NewLine;
					string dateTime = DateTime.Now.ToString();

					string clockConfirm = eventLog + eventLogCode + dateTime;
					// Clearing the code empties the bound entry, so the next no-schedule punch
					// needs the code typed again.
					EnteredStoreCode = "";
					HelperMethods.DisplayAlert("", clockConfirm);
				}
				else
				{
					HelperMethods.DisplayAlert("", App.Singleton.LanguageStrings.ESS_IPOutOfRange);
				}

			});
		}

		#region Clock code and methods

		/// <summary>
		/// Matches the code exactly, including case, and the first store with that code wins; its
		/// StoreID is written to storeIDNoSchedule. If nothing matches it returns null and leaves
		/// storeIDNoSchedule unchanged.
		/// </summary>
		SoftClockStore ValidateStoreCode()
		{
			for (int i = 0; i < storesForSoftClock.Count; i++)
			{
				if (EnteredStoreCode == storesForSoftClock[i].StoreCode)
				{
					storeIDNoSchedule = storesForSoftClock[i].StoreID;
					return storesForSoftClock[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Fetches how many minutes have passed since the last punch for the chosen store; under 30
		/// it asks the user before calling ClockIn, otherwise it clocks in directly.
		/// </summary>
		async void GetBreakMinutes()
		{
			int breakMinutes;

			if (isNoSchedule)
			{
				try
				{
					breakMinutes = await ESSMobile.Managers.SoftClockManagerProxy.GetBreakMinutes(App.Singleton.Employee.Session, storeIDNoSchedule, App.Singleton.Employee.EmployeeID);
				}
				catch (BadSessionException bseEx)
				{
					HelperMethods.HandleBadSession(bseEx);
					// A bad session ends the flow here without clocking in.
					return;
				}
			}
			else
			{
				if (employeeSchedule.Count == 1)
				{
					try
					{
						breakMinutes = await ESSMobile.Managers.SoftClockManagerProxy.GetBreakMinutes(App.Singleton.Employee.Session, employeeSchedule[0].StoreID, App.Singleton.Employee.EmployeeID);
					}
					catch (BadSessionException bseEx)
					{
						HelperMethods.HandleBadSession(bseEx);
						return;
					}
				}
				else
				{
					try
					{
						breakMinutes = await ESSMobile.Managers.SoftClockManagerProxy.GetBreakMinutes(App.Singleton.Employee.Session, storeIDNoSchedule, App.Singleton.Employee.EmployeeID);
					}
					catch (BadSessionException bseEx)
					{
						HelperMethods.HandleBadSession(bseEx);
						return;
					}
				}
			}

			//if break minutes is less than 30 minutes, we ask for confirmation; otherwise, we just clock in
			if (breakMinutes < 30)
			{
				string currentTime = DateTime.Now.ToString("t");

				// Works back to the last punch from now: 12 break minutes at 10:00 gives 9:48.
				string lastClockTime = DateTime.Now.AddMinutes(breakMinutes * -1).ToString("t");

				string clockTimeMessage = LanguageStrings.ESS_LastClock + " " + lastClockTime;

				// Declining this prompt leaves the punch unsaved.
				if (await App.Singleton.Confirm(LanguageStrings.ESS_EarlyClockIn, App.Singleton.Employee.EmployeeNumber + " " + App.Singleton.Employee.Name + Environment.NewLine + currentTime + Environment.NewLine + clockTimeMessage + Environment.NewLine + String.Format("{0} {1} {2}{3}{4}", LanguageStrings.All_Break, breakMinutes, LanguageStrings.All_Minutes, Environment.NewLine, Environment.NewLine) + LanguageStrings.ESS_ClockBackIn, null, null))
				{
					// ClockIn reports the result through SaveClockInCompleted, like the other paths.
					ClockIn();
				}
			}
			else
			{
				ClockIn();
			}
			
		}

		/// <summary>
		/// Reads the position again, then saves using the same store choice as GetBreakMinutes; a
		/// BadSessionException from the save is handled here.
		/// </summary>
		async void ClockIn()
        {
			try
            {

				int geoErrorCode;

				if (IsLocationAvailable())
				{
					if (IsLocationEnabled())
					{

						geoErrorCode = 0;

						Position pos = await GetLocation();

						if (pos != null)
						{
							this.Longitude = pos.Longitude.ToString();
							this.Latitude = pos.Latitude.ToString();
						}
						else
						{
							geoErrorCode = 1;//no position available ( no gps on device)
						}

					}
					else
					{
						geoErrorCode = 1;//GPS disabled on device
					}

				}
				else
				{
					geoErrorCode = 1;//error in geolocation ie; plugin not configured
				}

				if (isNoSchedule)
				{

					await softClockManager.SaveClockIn(storeIDNoSchedule, EnteredStoreCode, Longitude, Latitude, geoErrorCode, isNoSchedule, SaveClockInCompleted);
				}
				else
				{
					if (employeeSchedule.Count == 1)
					{
						await softClockManager.SaveClockIn(employeeSchedule[0].StoreID, employeeSchedule[0].StoreCode, Longitude, Latitude, geoErrorCode, isNoSchedule, SaveClockInCompleted);
					}
					else
					{
						await softClockManager.SaveClockIn(storeIDNoSchedule, EnteredStoreCode, Longitude, Latitude, geoErrorCode, isNoSchedule, SaveClockInCompleted);
					}
				}
			}
			catch (BadSessionException bseEx)
            {
				HelperMethods.HandleBadSession(bseEx);
			}

		}
		#endregion


		#region Location methods
		public bool IsLocationAvailable()
		{
			try
			{

				// Any exception from the plugin counts as unavailable.
				return CrossGeolocator.Current.IsGeolocationAvailable;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		public bool IsLocationEnabled()
		{
			try
			{
				// Any exception here counts as disabled.
				return CrossGeolocator.Current.IsGeolocationEnabled;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		async Task<Position> GetLocation()
		{
			try
			{
				// Any failure returns null, which callers record as geoErrorCode 1.
				Position location = await CrossGeolocator.Current.GetPositionAsync(null, null, false);

				return location;
			}
			catch (Exception ex)
			{
				return null;
			}
		}
		#endregion


		//handles the click on a list item
		void ClockSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection fires this handler again with null, which the check skips, so
			// rows never stay highlighted.
			if (e.SelectedItem != null)
			{
				((ListView)sender).SelectedItem = null;
			}
		}

		//handles the auto sizing of the store content view
		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			if (NoScheduleContentView != null && NoScheduleContentView.IsVisible)
			{
				// Below 300 units of height, margins, padding and spacing collapse so the
				// store-code view still fits.
				if (height < 300)//problem with iPad, even though Height Request is 1000....height == 300
				{
					NoScheduleContentView.Margin = new Thickness(0);
					NoScheduleStackLayout.Spacing = 0;
					NoScheduleStackLayout.Padding = new Thickness(0);
					StoreCodeEnterLayout.Margin = new Thickness(0);
					NoScheduleContentView.MinimumHeightRequest = 50;
				}
				else
				{
					// With enough height, the spaced-out layout is put back.
					NoScheduleContentView.Margin = new Thickness(0, 20, 0, 0);
					NoScheduleStackLayout.Padding = new Thickness(0, 40, 0, 0);
					NoScheduleStackLayout.Spacing = 20;
					StoreCodeEnterLayout.Margin = new Thickness(0, 30, 0, 0);
				}
			}

		}

	}

}
