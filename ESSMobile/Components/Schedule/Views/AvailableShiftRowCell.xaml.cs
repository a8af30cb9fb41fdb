/*
 * Row view for an available shift whose request handler raises AcceptClicked with the Shift set as
 * its BindingContext, leaving the accept handling to subscribers.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;

namespace ESSMobile.Components.Schedule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableShiftRowCell : ContentView
    {
        public AvailableShiftRowCell()
        {
            InitializeComponent();
        }

        public delegate void AcceptClickedDelegate(Shift shift);
        public event AcceptClickedDelegate AcceptClicked;

        void RequestClicked(object sender, EventArgs e)
        {
            // Taps are ignored when the BindingContext is null or not a Shift, so no event fires.
            if (BindingContext is Shift shift)
            {
                AcceptClicked?.Invoke(shift);
            }
        }

        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;
    }
}
