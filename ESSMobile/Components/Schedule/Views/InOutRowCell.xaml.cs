/*
 * Defines a reusable content view that carries a row's title, in and out strings and a highlighted
 * flag as bindable properties, so a parent page can bind them two-way. Each property's CLR setter
 * stores the value with SetValue and then raises a property-changed notification by name. The view
 * also exposes LanguageStrings taken from the app-wide App.Singleton.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Schedule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InOutRowCell : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(InOutRowCell), null, BindingMode.TwoWay);
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            // Bindings write through SetValue directly and skip this setter, so the extra
            // OnPropertyChanged below fires only when code assigns the property.
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        public static readonly BindableProperty InProperty =
            BindableProperty.Create(nameof(In), typeof(string), typeof(InOutRowCell), null, BindingMode.TwoWay);
        public string In
        {
            get => (string)GetValue(InProperty);
            set
            {
                SetValue(InProperty, value);
                OnPropertyChanged(nameof(In));
            }
        }

        public static readonly BindableProperty OutProperty =
            BindableProperty.Create(nameof(Out), typeof(string), typeof(InOutRowCell), null, BindingMode.TwoWay);
        public string Out
        {
            get => (string)GetValue(OutProperty);
            set
            {
                SetValue(OutProperty, value);
                OnPropertyChanged(nameof(Out));
            }
        }

        public static readonly BindableProperty HighlightedProperty =
            BindableProperty.Create(nameof(Highlighted), typeof(bool), typeof(InOutRowCell), null, BindingMode.TwoWay);
        public bool Highlighted
        {
            get => (bool)GetValue(HighlightedProperty);
            set
            {
                SetValue(HighlightedProperty, value);
                OnPropertyChanged(nameof(Highlighted));
            }
        }


        /// <summary>
        /// Read from App.Singleton on every access and never raises a change notification, so a
        /// binding keeps the value it first read.
        /// </summary>
        public Fenbero.services.Classes.LanguageStrings LanguageStrings
        {
            get
            {
                return App.Singleton.LanguageStrings;
            }
        }


        /// <summary>
        /// InitializeComponent loads the compiled XAML and must run before any element it declares
        /// is used.
        /// </summary>
        public InOutRowCell()
        {
            InitializeComponent();
        }
    }
}
