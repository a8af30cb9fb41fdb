using System;
using Xamarin.Forms;

namespace ESSMobile.Components.Breaks.Views
{
    /// <summary>
    /// Break reminders: the device reminds the employee when a break is due.
    /// </summary>
    public class BreaksPage : BaseContentView
    {
        public BreaksPage() : base(App.Singleton.LanguageStrings.ESS_Breaks)
        {
            Body = new StackLayout();
        }
    }
}
