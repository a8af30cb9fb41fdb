/*
 * Stack layout that loads its compiled XAML on construction and holds a start and end color.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GradientStackLayout : StackLayout
    {
        /// <summary>
        /// Plain properties without change notification, so XAML can set them but bindings cannot
        /// target them.
        /// </summary>
        public Color StartColor { get; set; }

        public Color EndColor { get; set; }

        public GradientStackLayout()
        {
            InitializeComponent();
        }
    }
}
