/*
 * Shows a ranking table for each configured KPI. The constructor sets the title, builds the XAML,
 * turns on the iOS safe area, starts an async fetch through RankingsManager with a completion
 * callback, and binds the page to itself. The callback stores the leaderboards, then SetupData
 * builds one row per KPI, pairing the i-th KPI with the i-th leaderboard list. Assigning Rows
 * raises a change notification, which refreshes the bound list.
 */
using System;
using System.Collections.Generic;
using ESS.services.Classes;
using ESSMobile.Components.Rankings.Classes;
using ESSMobile.Managers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Rankings.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LeaderboardPage : ContentPage
	{
		EmployeeLeaderboards employeeLeaderboards;
		List<LeaderboardRow> rows;

		public EmployeeLeaderboards EmployeeLeaderboards
		{
			get => employeeLeaderboards;
			set
			{
				employeeLeaderboards = value;
			}
		}

		public List<LeaderboardRow> Rows
		{
			get => rows;
			set
			{
				rows = value;
				// The empty call raises the change under the caller name Rows;
				// EmployeeLeaderboards raises nothing, so views only follow Rows.
				OnPropertyChanged();
			}
		}

		public Fenbero.services.Classes.LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;

		public LeaderboardPage()
		{
			SetupVariables();
			InitializeComponent();
			Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);

			GetEmployeeLeaderboards();
			// Bindings read Rows when the context is set, and a later fetch completion reaches the
			// view through the change raised by Rows.
			BindingContext = this;
		}

		void SetupVariables()
		{
			Title = LanguageStrings.ESS_Leaderboard;
		}

		void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection raises this event again with null, which the check skips, so
			// no row stays highlighted.
			if (e.SelectedItem != null)
			{
				((ListView)sender).SelectedItem = null;
			}
		}

		async void GetEmployeeLeaderboards()
		{
			try
			{
				await RankingsManager.Instance.GetEmployeeLeaderboards(GetEmployeeLeaderboardsCompleted);
			}
			catch (ESSMobile.Classes.BadSessionException ex)
			{
				// Only a bad-session failure is caught here; it goes to
				// HelperMethods.HandleBadSession.
				HelperMethods.HandleBadSession(ex);
			}
		}

		void GetEmployeeLeaderboardsCompleted(EmployeeLeaderboards leaderboards)
		{
			EmployeeLeaderboards = leaderboards;
			SetupData();
		}

		void SetupData()
		{
			List<LeaderboardRow> leaderboardRows = new List<LeaderboardRow>();
			for (int i = 0; i < App.Singleton.GetEmployeeRankingsKPIs().Count; i++)
			{
				var kpi = App.Singleton.GetEmployeeRankingsKPIs()[i];
				LeaderboardRow row = new LeaderboardRow
				{
					Title = $"{LanguageStrings.ESS_Leaderboard} - {kpi.Description}",
					LeaderboardData = new List<KPILeaderboardData>()
				};
				var leaderboardData = GetKPILeaderboard(i);
				foreach (var leaderboard in leaderboardData)
				{
					// The match needs both employee number and store ID to agree.
					bool isCurrentEmployee = leaderboard.EmployeeNumber == App.Singleton.Employee.EmployeeNumber && leaderboard.StoreID == App.Singleton.Employee.StoreID;
					KPILeaderboardData currentRow = new KPILeaderboardData
					{
						IsCurrentEmployee = isCurrentEmployee,
						FileID = leaderboard.FileID,
						Rank = leaderboard.CompanyRank,
						FormattedValue = HelperMethods.FormatNumber(NumberFormats.Percent, leaderboard.KPIValue, 1),
						StoreEmployee = isCurrentEmployee ? LanguageStrings.ESS_LeaderboardCurrentEmployee : leaderboard.StoreEmployee,
					};
					if (isCurrentEmployee)
					{
						// The current employee joins the visible list only within the top five, so
						// rank 7 is left out of the list but still fills the summary fields below.
						if (leaderboard.CompanyRank <= 5)
						{
							row.LeaderboardData.Add(currentRow);
						}
						row.CurrentEmployeeRank = currentRow.FormattedRank;
						row.CurrentEmployeePercentToTarget = currentRow.FormattedValue;
						row.CurrentEmployeeIcon = HelperMethods.GetIcon(leaderboard.CompanyRank, leaderboard.PreviousCompanyRank);
					}
					else
					{
						row.LeaderboardData.Add(currentRow);
					}
				}
				leaderboardRows.Add(row);
			}
			// Indexes are set after all rows exist, so the first KPI's row gets 0.
			for (int i = 0; i < leaderboardRows.Count; i++)
			{
				leaderboardRows[i].RowIndex = i;
			}
			Rows = leaderboardRows;
		}

		List<EmployeeLeaderboardItem> GetKPILeaderboard(int index)
		{
			// KPI index 0 maps to KPI1Leaderboards and index 4 to KPI5Leaderboards; any other
			// index returns null.
			switch (index)
			{
				case 0:
					return EmployeeLeaderboards.KPI1Leaderboards;
				case 1:
					return EmployeeLeaderboards.KPI2Leaderboards;
				case 2:
					return EmployeeLeaderboards.KPI3Leaderboards;
				case 3:
					return EmployeeLeaderboards.KPI4Leaderboards;
				case 4:
					return EmployeeLeaderboards.KPI5Leaderboards;
			}
			return null;
		}

		void BackButtonClicked(object sender, EventArgs e)
		{
			Navigation.PopModalAsync();
		}
	}
}
