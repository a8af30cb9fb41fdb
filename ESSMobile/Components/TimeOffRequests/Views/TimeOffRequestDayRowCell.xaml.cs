/*
 * Shows one time-off request day in a list and lets the user choose its request type from the
 * app-wide hours-bank list. When a day is bound, the picker selects the entry whose Value matches
 * the day's RequestType. When the picker loses focus, the chosen entry's Value is written back to
 * the day and RequestTypeChanged is raised.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ESSMobile.Components.TimeOffRequests.Classes;
using Fenbero.services.Classes;
using System.Runtime.CompilerServices;

namespace ESSMobile.Components.TimeOffRequests.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TimeOffRequestDayRowCell : ViewCell
    {
        /// <summary>
        /// Holds the last day bound to this cell, which the unfocus handler updates.
        /// </summary>
        private TimeOffRequestDay bindable;

        public LanguageStrings LanguageStrings
        {
            get { return App.Singleton.LanguageStrings; }
        }


        public delegate void RequestTypeChangedDelegate(TimeOffRequestDay day);
        public event RequestTypeChangedDelegate RequestTypeChanged;


        public TimeOffRequestDayRowCell()
		{
			InitializeComponent ();

            RequestTypePicker.ItemsSource = App.Singleton.HoursBankFieldsKeyValues;

            DateLabel.Text = LanguageStrings.All_Date + ": ";
            RequestTypeLabel.Text = LanguageStrings.ESS_Request + ": ";
            BalanceLabel.Text = LanguageStrings.ESS_Balance + ": ";
        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var day = BindingContext as TimeOffRequestDay;

            if (day != null)
            {
                bindable = day;
                RequestTypePicker.SelectedItem = App.Singleton.HoursBankFieldsKeyValues.FirstOrDefault(x => day.RequestType == x.Value);
                // If no entry matches, SelectedIndex stays -1, so the first entry is chosen to
                // keep the list lookup in RequestTypePicker_Unfocused in range.
                if (RequestTypePicker.SelectedIndex == -1)
                    RequestTypePicker.SelectedIndex = 0;
            }
        }

        private void RequestTypePicker_Unfocused(object sender, FocusEventArgs e)
        {
            // Needs a day to have been bound first; the entry's Value is cast to byte.
            bindable.RequestType = (byte)App.Singleton.HoursBankFieldsKeyValues[RequestTypePicker.SelectedIndex].Value;
            RequestTypeChanged?.Invoke(bindable);
        }
    }
}
