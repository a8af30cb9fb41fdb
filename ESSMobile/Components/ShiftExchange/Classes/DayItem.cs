/*
 * Wraps one shift, or an empty slot, as a row for a shift-exchange day list. The constructor turns
 * the shift's first activity start and last activity end into a 12-hour time range, and shows an
 * accept button only when a shift is present. The accept command passes the row to the
 * ShiftExchangeDayView at the top of the relevant navigation stack, and that view performs the
 * acceptance.
 */
using ESSMobile.Components.Schedule.Views;
using ESSMobile.Components.ShiftExchange.Views;
using DORLALIA.Services.Foundation.EmployeeManagement;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace ESSMobile.Components.ShiftExchange.Classes {

    public class DayItem {

        private string text;
        private DORLALIA.Services.Foundation.EmployeeManagement.Shift shift;
        private bool acceptButtonVisible;

        public string Text {
            get { return text; }
            set { text = value; OnPropertyChanged("Text"); }
        }
        public DORLALIA.Services.Foundation.EmployeeManagement.Shift Shift {
            get { return shift; }
            set { shift = value; OnPropertyChanged("Shift"); }
        }
        private string weekDate;
        public string WeekDate {
            get
            {
                return weekDate;
            }
            set
            {
                weekDate = value;
                OnPropertyChanged("WeekDate");
            }
        }
        private string acceptButtonHeader;
        public string AcceptButtonHeader
        {
            get
            {
                return acceptButtonHeader;
            }
            set
            {
                acceptButtonHeader = value;
                OnPropertyChanged("AcceptButtonHeader");
            }
        }
        public bool AcceptButtonVisible {
            get { return acceptButtonVisible; }
            set { acceptButtonVisible = value; OnPropertyChanged("AcceptButtonVisible"); }
        }

        //accept button is clicked
        public ICommand AcceptCommandClicked {
            // A new Command is built on every read. Its DayItem parameter is ignored, and
            // AcceptClicked acts on this instance.
            get {
                return new Command<DayItem>(AcceptClicked);
            }
        }

        /// <summary>
        /// Raised by each setter through OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null shift gives an empty cell with no button. A non-null shift must have at least one
        /// activity, because its first and last entries are indexed directly.
        /// </summary>
        public DayItem(DORLALIA.Services.Foundation.EmployeeManagement.Shift shift) {
            if (shift != null) 
            {
                // Activity Start and End are offsets from the business date, so adding them gives
                // clock times. For example, offsets 08:00 and 16:30 give "08:00 AM-04:30 PM" in an
                // English culture. An End past 24:00 rolls into the next day, but only the time is
                // shown.
                System.DateTime start = shift.BusinessDate.Add(shift.Activities[0].Start);
                System.DateTime end = shift.BusinessDate.Add(shift.Activities[shift.Activities.Count - 1].End);
                string startStr = start.ToString("hh:mm tt");
                string endStr = end.ToString("hh:mm tt");
                this.Text = startStr + "-" + endStr;
                this.Shift = shift;
                this.AcceptButtonVisible = true;
                this.AcceptButtonHeader = App.Singleton.LanguageStrings.ESS_Accept;
            }
            else //empty TS column
            {
                // Shift stays null and no header is set, so nothing can be accepted from this
                // cell.
                this.Text = "";
                this.AcceptButtonVisible = false;
            }
        }

        protected virtual void OnPropertyChanged(string prop) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        private void AcceptClicked(DayItem item) {
            // From version 3, the day view is looked for on top of the shift-exchange tab's stack.
            // The schedule tab is tried only when that tab exists but its top page is not a
            // ShiftExchangeDayView. If no match is found, nothing happens.
            if(App.Singleton.Version >= 3)
            {
                var page = App.Singleton.MainTabbedPage.GetPageFromType(typeof(ShiftExchangePage));
                if (page != null)
                {
                    ShiftExchangeDayView dayview = page.NavigationStack.Last() as ShiftExchangeDayView;
                    if (dayview != null)
                    {
                        dayview.AcceptShiftExchange(this);
                    }
                    else
                    {
                        page = App.Singleton.MainTabbedPage.GetPageFromType(typeof(SchedulePage));
                        if(page != null)
                        {
                            dayview = page.NavigationStack.Last() as ShiftExchangeDayView;
                            if (dayview != null)
                            {
                                dayview.AcceptShiftExchange(this);
                            }
                        }
                    }
                }
            }
            else
            {
                // Before version 3, the day view is expected at the top of MainPage's single
                // navigation stack.
                ShiftExchangeDayView dayview = App.Singleton.MainPage.NavigationStack.Last() as ShiftExchangeDayView;
                dayview.AcceptShiftExchange(this);
            }
        }
    }
}
