/*
 * Shows a full-screen overlay whose visibility follows the IsBusy property of App.Singleton
 * through a one-source data binding.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BusyIndicator : ContentView
    {
        public BusyIndicator()
        {
            InitializeComponent();
            IsVisible = true;
            // For overlay    
            AbsoluteLayout.SetLayoutBounds(this, new Rectangle(0f, 0f, 1, 1));
            // The All flag makes the bounds proportional, so the rectangle (0, 0, 1, 1) covers the
            // entire parent AbsoluteLayout rather than a one-unit square.
            AbsoluteLayout.SetLayoutFlags(this, AbsoluteLayoutFlags.All);

            // Bind IsVisible    
            this.SetBinding(IsVisibleProperty, new Binding("IsBusy", source: App.Singleton));
        }
    }
}
