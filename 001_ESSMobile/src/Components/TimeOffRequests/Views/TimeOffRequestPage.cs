using System;
using Xamarin.Forms;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    /// <summary>
    /// The time off requests hub: the employee's requests, and the ways to make one, see them by
    /// month and ask for an availability change.
    /// </summary>
    public class TimeOffRequestPage : BaseContentView
    {
        public TimeOffRequestPage() : base(App.Singleton.LanguageStrings.ESS_Request)
        {
            Body = new StackLayout();
        }
    }
}
