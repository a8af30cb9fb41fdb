/*
 * Shows a vertical list of choices as grid rows, each with an image in column 0 and a text label
 * in column 1. Setting ItemsSource reaches the OnPropertyChanged override, which clears the rows
 * and builds them again from the list. Tapping either view in a row stores that row's option in
 * SelectedOption and raises OptionSelected. The setter's change notification makes each row's
 * image binding run again through IsSelectedConverter, with the row's own option as the converter
 * parameter.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class RadioButton : ContentView {
        /// <summary>
        /// No property-changed callback is registered here, so rebuilding the rows depends on the
        /// OnPropertyChanged override below.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
BindableProperty.Create ("ItemsSource", typeof (List<RadioOption>), typeof (RadioButton), null, BindingMode.OneWay);

        RadioOption selectedOption;
        public RadioOption SelectedOption {
            get {
                return selectedOption;
            }
            // The notification is raised every time, even when the same option is set again, so
            // every row's image binding refreshes on each tap.
            set {
                selectedOption = value;
                OnPropertyChanged (nameof (SelectedOption));
            }
        }

        public List<RadioOption> ItemsSource {
            get {
                return (List<RadioOption>)GetValue (ItemsSourceProperty);
            }
            set {
                SetValue (ItemsSourceProperty, value);
            }
        }

        public RadioButton () {
            InitializeComponent ();
        }

        public event RadioOptionSelectedEventHandler OptionSelected;
        public delegate void RadioOptionSelectedEventHandler (RadioButtonSelectedEventArgs e);

        protected override void OnPropertyChanged ([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) {
            base.OnPropertyChanged (propertyName);

            if (propertyName == nameof (ItemsSource)) {
                BuildSelector ();
            }
        }

        void BuildSelector () {
            OptionsLayout.Children.Clear ();
            OptionsLayout.RowDefinitions.Clear ();
            // Adds one 40-unit row per option, so three options give rows 0, 1 and 2. A null list
            // leaves the grid with no rows.
            for (int i = 0; ItemsSource != null && i < ItemsSource.Count; i++) {
                OptionsLayout.RowDefinitions.Add (new RowDefinition { Height = 40 });
            }
            int x = 0;
            if (ItemsSource != null && ItemsSource.Count > 0) {
                foreach (var option in ItemsSource) {
                    var imgSelected = new Image { HeightRequest = 25, WidthRequest = 25, VerticalOptions = LayoutOptions.CenterAndExpand };
                    Grid.SetRow (imgSelected, x);
                    Grid.SetColumn (imgSelected, 0);
                    imgSelected.SetBinding (Image.SourceProperty, new Binding ("SelectedOption", BindingMode.Default, new IsSelectedConverter (), option, null, this));

                    // The image and the label share one recognizer, so tapping either of them
                    // selects this option.
                    var tapGestureRecognizer = new TapGestureRecognizer ();
                    // The lambda captures the current loop option, so each row selects its own
                    // item. OptionSelected fires only after SelectedOption has been updated.
                    tapGestureRecognizer.Tapped += (o, s) => {
                        SelectedOption = option;
                        OptionSelected?.Invoke (new RadioButtonSelectedEventArgs () { NewOption = option });
                    };

                    imgSelected.GestureRecognizers.Add (tapGestureRecognizer);
                    var lblTitle = new Label { StyleClass = new List<string> { "Default" },
                        Text = option.Text, FontSize = 17,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                    };
                    Grid.SetColumn (lblTitle, 1);
                    Grid.SetRow (lblTitle, x);
                    lblTitle.GestureRecognizers.Add (tapGestureRecognizer);
                    OptionsLayout.Children.Add (imgSelected);
                    OptionsLayout.Children.Add (lblTitle);
                    x++;
                }
            }
        }
    }
}
