/*
 * Shows a day's preloaded shifts by adding one ShiftView per shift to ShiftsLayout when the page
 * appears, pausing after each add until the layout's ChildAdded event fires, with a busy indicator
 * shown meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using ESSMobile.Components.Schedule.Classes;
using Fenbero.services.Classes;


namespace ESSMobile.Components.Schedule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScheduleDayPage : ContentPage
	{
		public LanguageStrings LanguageStrings { get { return App.Singleton.LanguageStrings; } }

		/// <summary>
		/// Completed by ShiftsLayout_ChildAdded and replaced after each await, because a completed
		/// source stays completed.
		/// </summary>
		TaskCompletionSource<bool> shiftViewRenderedCompletionSource = new TaskCompletionSource<bool>();

		public ScheduleDayPage()
		{
			InitializeComponent();
			On<iOS>().SetUseSafeArea(true);
			BindingContext = this;
		}

		private readonly List<ShiftData> shifts;
		/// <summary>
		/// Set on the first appearance so later OnAppearing calls don't add the shift views again.
		/// </summary>
		private bool shiftsShown;
		public ScheduleDayPage(List<ShiftData> shifts)
		{
			InitializeComponent();
			On<iOS>().SetUseSafeArea(true);

			this.shifts = shifts;

			// Only this constructor subscribes; the parameterless one leaves shifts null, so
			// nothing is added.
			ShiftsLayout.ChildAdded += ShiftsLayout_ChildAdded;

			BindingContext = this;
		}

		void ShiftsLayout_ChildAdded(object sender, ElementEventArgs e)
		{
			shiftViewRenderedCompletionSource.SetResult(true);
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			HelperMethods.ShowBusyIndicator();

			// If preloaded shifts are available, then show them
			if (shifts != null && shifts.Count > 0 && !shiftsShown)
			{
				shiftsShown = true;
				foreach (var shift in shifts)
				{
					var shiftView = new ShiftView(shift);

					ShiftsLayout.Children.Add(shiftView);

					await shiftViewRenderedCompletionSource.Task;
					// A fresh source so the next shift's await waits for its own ChildAdded.
					shiftViewRenderedCompletionSource = new TaskCompletionSource<bool>();
				}
			}

			HelperMethods.HideBusyIndicator();
		}

		async void BackClicked(object sender, EventArgs e)
		{
			await Navigation.PopModalAsync();
		}
	}
}
