/*
 * Loads the signed-in employee's surveys for their store and today's date, lists them, and opens a
 * modal response page for a chosen one. The page is its own binding context, so assigning Surveys
 * refreshes the bound list; every OnAppearing call fetches the list again.
 */
using ESSMobile.Managers;
using DORLALIA.Services.Foundation.EmployeeManagement;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Surveys.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysLandingPage : BaseContentView
    {
        private List<ESSSurvey> surveys;

        public List<ESSSurvey> Surveys
        {
            get { return surveys; }
            set { surveys = value; OnPropertyChanged(nameof(Surveys)); }
        }

        public SurveysLandingPage()
        {
            InitializeComponent();

            BindingContext = this;
            Title = LanguageStrings.ESS_Surveys;
        }

        public async override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                HelperMethods.ShowBusyIndicator();

                // Today's date is sent as a formatted string, so the results depend on the
                // device's local date.
                this.Surveys = await SurveysManagerProxy.GetEmployeeSurveyForESS(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, HelperMethods.ToDateString(System.DateTime.Today));

                HelperMethods.HideBusyIndicator();
            }
            catch (Classes.BadSessionException e)
            {
                // Only bad-session failures are handled here; other exceptions propagate.
                HelperMethods.HandleBadSession(e);
            }
        }

        private async void FormSelected(object sender, SelectionChangedEventArgs e)
        {
            if ((e.CurrentSelection != null) && (e.CurrentSelection.Count > 0))
            {
                ESSSurvey survey = e.CurrentSelection[0] as ESSSurvey;
                if (survey != null)
                {
                    SurveyResponsePage page = new SurveyResponsePage(survey);
                    await Navigation.PushModalAsync(page);

                    // Clearing the selection lets the same survey be chosen again. The resulting
                    // empty-selection event is ignored by the Count check above.
                    SurveysList.SelectedItem = null;
                }
            }
        }
    }
}
