/*
 * Fills one row from a communication dashboard item with an icon chosen by whether it has a file,
 * its title, a description on non-phone devices and its localized start date; the parameterless
 * constructor only loads the XAML.
 */
using DORLALIA.Services.Foundation.Communication;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Communication.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentRowView : ContentView
    {
        public DocumentRowView()
        {
            InitializeComponent();
        }

        public DocumentRowView(CommunicationDashboardData document)
        {
            InitializeComponent();

            // A FileID above zero gets the document icon with a dark-theme variant, while zero or
            // below uses the same logo in both themes.
            if (document.FileID > 0)
            {
                DocumentTypeImage.SetOnAppTheme<ImageSource>(FFImageLoading.Forms.CachedImage.SourceProperty, "Documenticon.svg", "dark_Documenticon.svg" );

            }
            else
            {
                DocumentTypeImage.SetOnAppTheme<ImageSource>(FFImageLoading.Forms.CachedImage.SourceProperty, "sf_logo_svg.svg", "sf_logo_svg.svg");
            }

            DocumentNameLabel.Text = document.DocumentTitle + " ";
            if (Device.Idiom != TargetIdiom.Phone)
            {
                DocumentDescriptionLabel.Text = " " + document.DocumentDescription;
            }
            else
            {
                // Phones show no description and fix the row height at 50.
                Layout.HeightRequest = 50;
            }

            // "d" gives the short date pattern of the app's culture.
            DateLabel.Text = document.StartDate.ToString("d", App.Singleton.CultureInfo);
        }
    }
}
