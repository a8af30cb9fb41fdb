/*
 * A Xamarin.Forms list cell that shows an acknowledgement message's employee name, date and text,
 * copying them into its labels whenever the cell receives a new binding context.
 */
using ESSMobile.Components.TimeCards.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeCards.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcknowledgementRowCell : ViewCell {

        public AcknowledgementRowCell() {
            InitializeComponent();

        }

        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();

            // A null context leaves the labels showing their previous values.
            if (BindingContext == null) return;

            var item = BindingContext as AcknowledgementMessage;

            // Labels are filled in code each time the context changes.
            NameLabel.Text = item.EmployeeName;
            DateLabel.Text = item.DateString;
            MessageLabel.Text = item.Message;
        }
    }
}
