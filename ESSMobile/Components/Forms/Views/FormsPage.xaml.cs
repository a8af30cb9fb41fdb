/*
 * Loads and shows the employee's forms each time the page appears, showing a busy indicator while
 * the forms manager fetches them. Picking an entry opens a modal response page for that form and
 * then clears the selection.
 */
using ESS.services.Classes;
using ESSMobile.Classes;
using ESSMobile.Managers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormsPage : BaseContentView
    {
        public FormsPage()
        {
            InitializeComponent();

            // Binds the XAML to the page itself, so bindings such as Forms resolve against this
            // class.
            BindingContext = this;

            Title = LanguageStrings.ESS_Forms;
        }

        private List<EmployeeForm> forms;
        public List<EmployeeForm> Forms
        {
            get
            {
                return this.forms;
            }
            set
            {
                this.forms = value;

                // The whole list is replaced rather than edited, so this notification is what
                // makes the view show newly loaded forms.
                this.OnPropertyChanged("Forms");
            }
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            await Refresh();
        }

        private async Task Refresh()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();

                //Get the forms physically, in case there were admin changes made
                this.Forms = await FormsManager.Instance.GetFormsForESS();

                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException ex)
            {
                // A bad session goes to the shared handler instead of escaping the async void
                // OnAppearing.
                HelperMethods.HandleBadSession(ex);
            }
        }

        private async void FormSelected(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection != null && e.CurrentSelection.Count > 0)
            {
                var form = e.CurrentSelection[0] as EmployeeForm;

                if (form != null)
                {
                    await Navigation.PushModalAsync(new FormResponsePage(form));
                }
            }

            // Clearing the selection lets the same form be picked again; a resulting empty
            // selection fails the count check above.
            this.FormsList.SelectedItem = null;
        }
    }
}
