/*
 * Converts a ShiftExchangeItem into display strings and visibility flags for one shift-exchange
 * list entry. The constructor formats the given shift's date and time range and sets accept or
 * cancel visibility from the item's state. For exchange-type items it also fills in the taken
 * shift and labels each side as the viewer's shift or the available one. Setters raise
 * PropertyChanged so that bound views refresh. The template selector picks one of two templates
 * from a single flag rather than from the item.
 */
using Fenbero.services.Classes;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using ESSMobile.Components.ShiftExchange.Views;

namespace ESSMobile.Components.ShiftExchange.Classes
{
    public class ShiftExchangeData : INotifyPropertyChanged
    {
        /// <summary>
        /// Copied from the source item. As a plain auto-property, it raises no change notification.
        /// </summary>
        public int ID { get; set; }

        private string givenShiftDateString;

        private string givenShiftStart;

        private string givenShiftEnd;

        private string storeCode;

        private bool isExchange;

        private string takenShiftDateString;

        private string takenShiftStart;

        private string takenShiftEnd;

        private bool isNotExchange;
        
        private bool showAccept;
        
        private bool showCancel;
         
        /// <summary>
        /// Holds the item that the display values were built from, as stored by the constructor.
        /// </summary>
        public ShiftExchangeItem source;

        public ShiftExchangeType ShiftExchangeType { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public string GivenShiftDateString
        {
            get { return givenShiftDateString; }
            set { givenShiftDateString = value; OnPropertyChanged(); }
        }
        public string GivenShiftStart
        {
            get { return givenShiftStart; }
            set { givenShiftStart = value; OnPropertyChanged(); }
        }
        public string GivenShiftEnd
        {
            get { return givenShiftEnd; }
            set { givenShiftEnd = value; OnPropertyChanged(); }
        }
        public string StoreCode
        {
            get { return storeCode; }
            set { storeCode = value; OnPropertyChanged(); }
        }
        public bool IsNotExchange
        {
            get { return isNotExchange; }
            set { isNotExchange = value; OnPropertyChanged(); }
        }
        public bool IsExchange
        {
            get { return isExchange; }
            set { isExchange = value; OnPropertyChanged(); }
        }
        public string TakenShiftDateString
        {
            get { return takenShiftDateString; }
            set { takenShiftDateString = value; OnPropertyChanged(); }
        }
        public string TakenShiftStart
        {
            get { return takenShiftStart; }
            set { takenShiftStart = value; OnPropertyChanged(); }
        }
        public string TakenShiftEnd
        {
            get { return takenShiftEnd; }
            set { takenShiftEnd = value; OnPropertyChanged(); }
        }

        public bool ShowAccept
        {
            get { return showAccept; }
            set { showAccept = value; OnPropertyChanged(); }
        }

        public bool ShowCancel
        {
            get { return showCancel; }
            set { showCancel = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// This property is get-only, so only the constructor sets it. It is true for Exchange-type
        /// items and false otherwise.
        /// </summary>
        public bool HasAvailableShift { get; }

        /// <summary>
        /// Read from the app singleton on each access, so the labels use whatever strings the app
        /// currently holds.
        /// </summary>
        public LanguageStrings LanguageStrings { get { return App.Singleton.LanguageStrings; } }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string prop = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Passes this entry to a ShiftExchangePage. From version 3 the page is searched for in the
        /// tabbed page; before version 3 it is taken from the top of MainPage's stack. The clock
        /// parameter is not read.
        /// </summary>
        private void AcceptClicked(ShiftExchangeData clock)
        {
            if(App.Singleton.Version >= 3)
            {
                var page = App.Singleton.MainTabbedPage.FindPage<ShiftExchangePage>();
                if(page != null)
                {
                    page.AcceptShiftExchange(this);
                }
            }
            else
            {
                ShiftExchangePage page = App.Singleton.MainPage.NavigationStack.Last() as ShiftExchangePage;
                page.AcceptShiftExchange(this);
            }
        }

        public ShiftExchangeData(ShiftExchangeItem source, bool isAvailableShift)
        {
            ShiftExchangeType = source.ShiftExchangeType;
            // This is the default for non-exchange items; the Exchange branch below turns it off.
            IsNotExchange = true;
            this.source = source;
            string date;
            // Non-phone idioms get the short date plus the weekday name, while phones get only the
            // short date. Both follow the current culture.
            if (Device.Idiom != TargetIdiom.Phone)
                date = source.GivenShiftStartDateTime.ToString("d") + ", " + source.GivenShiftStartDateTime.ToString("dddd");
            else
                date = source.GivenShiftStartDateTime.ToString("d");
            GivenShiftDateString = date;
            GivenShiftStart = source.GivenShiftStartDateTime.ToString("t");
            // The end time is derived: the span from the first activity's start to the last
            // activity's end is added to the start time. For example, activities 09:00–12:00 and
            // 13:00–17:30 give 8.5 h, so a 09:00 start shows an end of 17:30. GivenShift must not
            // be empty.
            TimeSpan shiftTotal = source.GivenShift[source.GivenShift.Count - 1].End - source.GivenShift[0].Start;
            GivenShiftEnd = source.GivenShiftStartDateTime.Add(shiftTotal).ToString("t");
            StoreCode = source.StoreCode;
            ID = source.ID;
            // Both flags test the same State, so at most one of accept and cancel is shown.
            ShowAccept = source.State == ShiftExchangeState.Opened;
            ShowCancel = source.State == ShiftExchangeState.WaitingForConfirmation;

            // isAvailableShift decides the labels. When it is true, the given shift is labelled as
            // available and the taken shift as the viewer's. When it is false, the labels are
            // reversed.
            if (source.ShiftExchangeType == ShiftExchangeType.Exchange)
            {
				HasAvailableShift = true;
                IsNotExchange = false;
                IsExchange = true;
                GivenShiftDateString = isAvailableShift ? LanguageStrings.ESS_AvailableShift + ": " + GivenShiftDateString : LanguageStrings.ESS_YourShift + ": " + GivenShiftDateString;
                string dateTaken;
                if(Device.Idiom != TargetIdiom.Phone)
                    dateTaken = source.TakenShiftStartDateTime?.ToString("d") + ", " + source.TakenShiftStartDateTime?.ToString("dddd");
                else
                    dateTaken = source.TakenShiftStartDateTime?.ToString("d");
                TakenShiftDateString = dateTaken;
                // Reassigns the date with a side label prefixed, which raises a second
                // notification.
                TakenShiftDateString = isAvailableShift ? LanguageStrings.ESS_YourShift + ": " + TakenShiftDateString : LanguageStrings.ESS_AvailableShift + ": " + TakenShiftDateString;
                TakenShiftStart = source.TakenShiftStartDateTime?.ToString("t");
                // Uses the same span rule as the given shift. TakenShift must hold at least one
                // activity, even when the taken start time is null.
                TimeSpan sh = source.TakenShift[source.TakenShift.Count - 1].End - source.TakenShift[0].Start;
                TakenShiftEnd = source.TakenShiftStartDateTime?.Add(sh).ToString("t");
            }
            else
            {
                if (this.source.IsForUnavailable)
                {
                    GivenShiftDateString = GivenShiftDateString + " " + LanguageStrings.ESS_ThisShiftIsForUnavailable;
                }
                // Non-exchange items keep IsNotExchange true and get empty taken-shift strings, so
                // the bound labels show nothing.
                IsExchange = false;
                TakenShiftDateString = "";
                TakenShiftStart = "";
                TakenShiftEnd = "";
            }
            

        }
    }

    class ShiftExchangeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MyGivenShiftsTemplate { get; set; }
        public DataTemplate AvailableShiftsTemplate { get; set; }
        public bool ShowAvailableShifts { get; set; }

		/// <summary>
		/// The item and container are ignored. Every row therefore gets the same template, which
		/// changes only with ShowAvailableShifts.
		/// </summary>
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			if (!ShowAvailableShifts)
			{
				return MyGivenShiftsTemplate;
			}
			return AvailableShiftsTemplate;
		}
	}
}
