/*
 * Fills the cell's date, notes, state and request-type labels from a TimeOffRequestDay each time
 * its binding context changes.
 */
using DORLALIA.Services.Foundation.EmployeeManagement;

using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeOffRequestDetailsRowCell : ViewCell
    {
        public TimeOffRequestDetailsRowCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var ctx = this.BindingContext as TimeOffRequestDay;
            // Any other context, including null, leaves the labels holding whatever text they had
            // before.
            if (ctx != null)
            {
                // The "d" short-date pattern uses the UI culture, so the order of day and month
                // follows the user's language settings.
                DateLabel.Text = ctx.Date.ToString("d", CultureInfo.CurrentUICulture);
                NotesLabel.Text = ctx.Notes;
                StateLabel.Text = ctx.State.GetTranslatedName();
                RequestLabel.Text = ctx.RequestType.GetTranslatedName();
            }
        }
    }
}
