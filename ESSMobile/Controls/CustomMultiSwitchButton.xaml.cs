/*
 * A three-state yes/no selector made from two buttons, btnOn and btnOff, which are declared in the
 * XAML part. Clicking a button sets CurrentState to true or false. A binding can also set it, and
 * null means nothing has been chosen yet. The CurrentState setter keeps a private copy of the last
 * applied state, writes the bindable value and repaints both buttons, and every repaint raises
 * StateChanged. TextOn and TextOff copy their text straight onto the two buttons.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomMultiSwitchButton : ContentView
    {
        /// <summary>
        /// Holds the last state the setter applied, so a repeated value neither repaints nor raises
        /// StateChanged.
        /// </summary>
        private bool? currentState;

        public static readonly BindableProperty TagProperty =
            BindableProperty.Create("BindableProperty", typeof(long), typeof(CustomMultiSwitchButton));

        /// <summary>
        /// The binding is two-way so that taps on the buttons flow back to the bound source.
        /// </summary>
        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.Create(nameof(CurrentState), typeof(bool?), typeof(CustomMultiSwitchButton), defaultBindingMode: BindingMode.TwoWay, propertyChanged: CurrentStatePropertyChanged);

        public static readonly BindableProperty TextOnProperty =
            BindableProperty.Create(nameof(TextOn), typeof(string), typeof(CustomMultiSwitchButton), "On", defaultBindingMode: BindingMode.TwoWay, propertyChanged: TextOnPropertyChanged);

        public static readonly BindableProperty TextOffProperty =
            BindableProperty.Create(nameof(TextOff), typeof(string), typeof(CustomMultiSwitchButton), "Off", defaultBindingMode: BindingMode.TwoWay, propertyChanged: TextOffPropertyChanged);

        public CustomMultiSwitchButton()
        {
            // currentState already starts as null, so this assignment is a no-op. The
            // UpdateButtons call after InitializeComponent does the first paint, once btnOn and
            // btnOff exist.
            CurrentState = null;
            InitializeComponent();
            UpdateButtons();
        }

        private static void CurrentStatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Sends values set through a binding into the CLR setter, so the private field and the
            // button colours follow them. The setter's check against currentState keeps a repeated
            // call from repainting twice.
            if (oldValue != newValue)
            {
                var userControl = (CustomMultiSwitchButton)bindable;
                userControl.CurrentState = (bool?)newValue;
            }
        }

        private static void TextOnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var userControl = (CustomMultiSwitchButton)bindable;
            userControl.btnOn.Text = newValue.ToString();
        }

        private static void TextOffPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var userControl = (CustomMultiSwitchButton)bindable;
            userControl.btnOff.Text = newValue.ToString();
        }

        public bool? CurrentState
        {
            get => (bool?)GetValue(CurrentStateProperty);
            set
            {
                // Compares against the private field, not GetValue, because a binding may already
                // have stored the new value before this setter runs.
                if (currentState != value)
                {
                    currentState = value;
                    SetValue(CurrentStateProperty, value);
                    UpdateButtons();
                }
            }
        }

        public long Tag
        {
            get => (long)GetValue(TagProperty);
            set => SetValue(TagProperty, value);
        }

        public string TextOn
        {
            get => (string)GetValue(TextOnProperty);
            set => SetValue(TextOnProperty, value);
        }

        public string TextOff
        {
            get => (string)GetValue(TextOffProperty);
            set => SetValue(TextOffProperty, value);
        }

        public event StateChangedEventHandler StateChanged;

        public delegate void StateChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// For example, null paints both buttons yellow with black text, true paints btnOn green
        /// and btnOff light grey, and false paints btnOn light grey and btnOff red.
        /// </summary>
        private void UpdateButtons()
        {
            if (!CurrentState.HasValue)
            {
                SetIndeterminateState();
            }
            else if (CurrentState.Value)
            {
                SetYesState();
            }
            else if (!CurrentState.Value)
            {
                SetNoState();
            }

            // Raised after every repaint, including ones caused by bindings and not only by taps.
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }

        private void SetIndeterminateState()
        {
            btnOn.BackgroundColor = Color.Yellow;
            btnOn.TextColor = Color.Black;

            btnOff.BackgroundColor = Color.Yellow;
            btnOff.TextColor = Color.Black;
        }

        private void SetYesState()
        {
            btnOn.BackgroundColor = Color.Green;
            btnOn.TextColor = Color.White;

            btnOff.BackgroundColor = Color.LightGray;
            btnOff.TextColor = Color.White;
        }

        private void SetNoState()
        {
            btnOn.BackgroundColor = Color.LightGray;
            btnOn.TextColor = Color.White;

            btnOff.BackgroundColor = Color.Red;
            btnOff.TextColor = Color.White;
        }

        /// <summary>
        /// Tapping an already selected button changes nothing, because the setter ignores equal
        /// values.
        /// </summary>
        private void btnOn_Clicked(object sender, EventArgs e)
        {
            CurrentState = true;
        }

        private void btnOff_Clicked(object sender, EventArgs e)
        {
            CurrentState = false;
        }
    }
}
