/*
 * Wraps a date picker and a calendar button behind two bindable properties. Date is two-way:
 * DatePropertyChanged pushes a new value into DatePickerView, and DateSelected writes the date the
 * user picks back into Date. Enabled switches the picker and the button on or off together.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class SFDatePicker : ContentView {

        /// <summary>
        /// The callback runs only when the stored value changes, so the round trip between the
        /// picker and Date stops after one pass.
        /// </summary>
        public static readonly BindableProperty DateProperty =
BindableProperty.Create ("Date", typeof (DateTime), typeof (SFDatePicker), DateTime.Today,
    defaultBindingMode: BindingMode.TwoWay,
    propertyChanged: DatePropertyChanged);

        public static readonly BindableProperty EnabledProperty =
BindableProperty.Create ("Enabled",
    typeof (bool),
    typeof (SFDatePicker),
    true,
    defaultBindingMode: BindingMode.OneWay,
    propertyChanged: EnabledPropertyChanged);

        public SFDatePicker () {
            InitializeComponent ();
        }

        public DateTime Date {
            get {
                return (DateTime)GetValue (DateProperty);
            }
            set {
                SetValue (DateProperty, value);
            }
        }

        public Boolean Enabled {
            get {
                return (Boolean)GetValue (EnabledProperty);
            }
            set {
                SetValue (EnabledProperty, value);
            }
        }

        void CalendarIconClicked (object sender, EventArgs e) {
            DatePickerView.Focus ();
        }

        /// <summary>
        /// Writing the picked date into Date makes two-way bindings see it. DatePropertyChanged
        /// then sets the picker to the date it already shows.
        /// </summary>
        void DateSelected (object sender, DateChangedEventArgs e) {
            Date = e.NewDate;
        }

        public DateTime GetDate () {
            return DatePickerView.Date;
        }

        public void SetDate (DateTime date) {
            DatePickerView.Date = date;
        }

        public void EnableDisable (Boolean enabled) {
            DatePickerView.IsEnabled = enabled;
            CalendarButton.IsEnabled = enabled;
        }

        private static void DatePropertyChanged (BindableObject bindable, object oldValue, object newValue) {
            var control = (SFDatePicker)bindable;

            control.SetDate ((DateTime)newValue);
        }

        /// <summary>
        /// The default value of true does not call this callback, so nothing is propagated to the
        /// picker or the button until Enabled is first changed.
        /// </summary>
        private static void EnabledPropertyChanged (BindableObject bindable, object oldValue, object newValue) {
            var control = (SFDatePicker)bindable;

            control.EnableDisable ((Boolean)newValue);
        }

    }
}
