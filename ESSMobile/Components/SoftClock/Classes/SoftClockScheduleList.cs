/*
 * Holds the display text for one store's schedule row in the soft-clock list, and exposes a
 * command that passes this row to the clock-in handler of the page currently shown.
 */
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using ESSMobile.Components.SoftClock.Views;

namespace ESSMobile.Components.SoftClock.Classes
{
    public class SoftClockScheduleList
    {
        public ICommand ClockInClickedCommand
        {
            get
            {
                // A new Command is built on each read. Its parameter is ignored, because
                // ClockInClicked passes this instead.
                return new Command<SoftClockScheduleList>(ClockInClicked);
            }
        }

        private void ClockInClicked(SoftClockScheduleList clock)
        {
            // Expects the top page of the main navigation stack to be the SoftClockPage listing
            // this row.
            var page = App.Singleton.MainPage.NavigationStack.Last() as SoftClockPage;
            page.SoftClockClockInClicked(this);
        }

        public string StoreName { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string StartTimeHeader { get; set; }
        public string EndTimeHeader { get; set; }
        public string TotalHeader { get; set; }
        public string TotalTime { get; set; }
        public string ActivityCode { get; set; }
        public bool IsClockInOutButtonVisible { get; set; }
        public int StoreID { get; set; }
        public string ClockInOutButtonHeader { get; set; }
        public string StoreCode { get; set; }
    }
}
