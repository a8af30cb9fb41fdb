/*
 * Holds the display text and visibility flags for one shift card, plus three commands a bound view
 * can invoke. Each command forwards the tap to the page at the top of the app's main navigation
 * stack, cast to ScheduleDayView. It passes this card, not the command parameter.
 */
using ESSMobile.Components.Schedule.Views;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace ESSMobile.Components.Schedule.Classes
{
    public class ShiftCard
    {
        public int ID { get; set; }

        public string StoreName { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string StartTimeHeader { get; set; }

        public string EndTimeHeader { get; set; }

        public string TotalHeader { get; set; }

        public string TotalTime { get; set; }

        public string ActivityNames { get; set; }

        public IEnumerable<string> ActivityNamesList { get; set; }

        public Schedule.ShiftData ShiftData { get; set; }

        public string TimeCardHeader { get; set; }

        public string ExchangeShiftHeader { get; set; }

        public string PostShiftHeader { get; set; }

        public bool TimeCardVisible { get; set; }

        public bool ShiftExchangeVisible { get; set; }

        /// <summary>
        /// Each read builds a new Command bound to TimeCardClicked; the exchange and post commands
        /// below follow the same pattern.
        /// </summary>
        public ICommand TimeCardClickedCommand
        {
            get { return new Command<ShiftCard>(TimeCardClicked); }
        }

        public ICommand ExchangeShiftCommand
        {
            get { return new Command<ShiftCard>(ExchangeShiftClicked); }
        }

        public ICommand PostShiftCommand
        {
            get { return new Command<ShiftCard>(PostShiftClicked); }
        }

        /// <summary>
        /// Needs the last page on the main navigation stack to be a ScheduleDayView. The card
        /// argument is unused, and this instance is forwarded.
        /// </summary>
        private void TimeCardClicked(ShiftCard card)
        {
            var sdv = App.Singleton.MainPage.NavigationStack.Last() as ScheduleDayView;

            sdv.TimeCardClicked(this);
        }

        private void ExchangeShiftClicked(ShiftCard card)
        {
            var sdv = App.Singleton.MainPage.NavigationStack.Last() as ScheduleDayView;

            sdv.ExchangeShiftClicked(this);
        }

        private void PostShiftClicked(ShiftCard card)
        {
            var sdv = App.Singleton.MainPage.NavigationStack.Last() as ScheduleDayView;

            sdv.PostShiftClicked(this);
        }

    }
}
