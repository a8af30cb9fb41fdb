/*
 * Shows a vertical list of rows, one for each page passed in, each with the page's icon, its title
 * and a thin separator line. Tapping a row hands that page to the tabbed root page through
 * MoreComponentChanged. The parameterless constructor only loads the XAML and builds no rows.
 */
using ESSMobile.Components.Foundation.Classes;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.Page;
using StackLayout = Xamarin.Forms.StackLayout;
using Fenbero.services.Classes;

namespace ESSMobile.Components.Foundation.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MorePage : ContentPage
    {
        /// <summary>
        /// The value is read from the singleton each time, so bindings see whatever strings were
        /// loaded last.
        /// </summary>
        public LanguageStrings LanguageStrings
        {
            get
            {
                return App.Singleton.LanguageStrings;
            }
        }

        public MorePage()
        {
            InitializeComponent();
        }

        
        /// <summary>
        /// InitializeComponent must run before SetupComponents, because ComponentsList is created
        /// by the XAML.
        /// </summary>
        public MorePage(IList<MainPage> components)
        {
            On<iOS>().SetUseSafeArea(true);
            InitializeComponent();
            // Each app theme gets its own icon: the first file is for light mode and the second
            // for dark mode.
            this.SetOnAppTheme<ImageSource>(IconImageSourceProperty, "moreIcon.png", "dark_moreIcon.png");

            SetupComponents(components);

            // The page binds to itself so the XAML can reach LanguageStrings.
            BindingContext = this;
        }

        void SetupComponents(IList<MainPage> components)
        {
            // Each row is 70 units high. The inner horizontal layout fills the row, and the 1-unit
            // separator is kept at the bottom.
            foreach (var component in components)
            {
                StackLayout stackLayout = new StackLayout()
                {
                    HeightRequest = 70,
                    Spacing = 0,
                    Margin = 0,
                    Padding = 0
                };

                StackLayout horizontalComponent = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Margin = 0,
                    Padding = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // The 32-unit icon and the label each have a 40-unit left margin, so the label
                // starts 40 units after the icon.
                Image componentImage = new Image()
                {
                    Source = component.IconImageSource,
                    HeightRequest = 32,
                    WidthRequest = 32,
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(40, 0, 0, 0)
                };

                // Long titles stay on one line and are cut off with an ellipsis at the end.
                Label componentLabel = new Label()
                {
                    Text = component.Title,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(40, 0, 0, 0),
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                BoxView boxView = new BoxView()
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = 0,
                    BackgroundColor = Color.FromHex("#FEFEFE"),
                    VerticalOptions = LayoutOptions.End
                };

                // Each iteration's foreach variable is a new one, so every row's handler captures
                // its own page. The tap is attached only to the icon-and-label area, not to the
                // separator.
                var tap = new TapGestureRecognizer();
                tap.Tapped += (o, s) => 
                {
                    ComponentClicked(component);
                };
                horizontalComponent.GestureRecognizers.Add(tap);


                horizontalComponent.Children.Add(componentImage);
                horizontalComponent.Children.Add(componentLabel);
                stackLayout.Children.Add(horizontalComponent);
                stackLayout.Children.Add(boxView);
                ComponentsList.Children.Add(stackLayout);
            }
        }

        /// <summary>
        /// App.Singleton.MainTabbedPage must already exist, which RefreshBusinessData ensures for
        /// Version 3 and later.
        /// </summary>
        public void ComponentClicked(MainPage page)
        {
            App.Singleton.MainTabbedPage.MoreComponentChanged(page);
        }
    }
}
