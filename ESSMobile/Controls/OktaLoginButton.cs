/*
 * Button that loads its compiled XAML markup on construction, then binds to itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OktaLoginButton : Button
    {
        public OktaLoginButton()
        {
            InitializeComponent();
            // Bindings in the XAML then resolve against this button's own properties.
            this.BindingContext = this;
        }
    }
}
