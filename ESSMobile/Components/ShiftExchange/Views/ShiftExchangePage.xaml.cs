/*
 * Shows one of two shift-exchange lists: the shifts the signed-in employee has posted for
 * exchange, or the shifts available for them to take. A button in the bar switches between the
 * two. Each switch updates ViewType, AvailableShifts and the selector's flag, then reloads
 * ShiftExchangeData from ShiftExchangeManagerProxy, wrapping each returned item in a
 * ShiftExchangeData row. Cancelling a posted shift or accepting an available one asks for
 * confirmation first, then calls the server, shows the result message and reloads the matching
 * list. A BadSessionException from any server call is passed to HelperMethods.HandleBadSession.
 */
using System;
using System.Collections.Generic;
using ESSMobile.Classes;
using ESSMobile.Components.ShiftExchange.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftExchangePage : BaseContentView
    {
        private List<ShiftExchangeData> shiftExchangeData;
        /// <summary>
        /// Raises change notification so bindings on this page, whose BindingContext is itself,
        /// redraw the list whenever a load replaces it.
        /// </summary>
        public List<ShiftExchangeData> ShiftExchangeData
        {
            get { return shiftExchangeData; }
            set
            {
                shiftExchangeData = value;
                OnPropertyChanged("ShiftExchangeData");
            }
        }

        private string viewType;
        public string ViewType
        {
            get { return viewType; }
            set
            {
                viewType = value;
                OnPropertyChanged("ViewType");
            }
        }

        /// <summary>
        /// True while the available-shifts list is shown; ChangeView_Clicked reads it to decide
        /// which list to switch to.
        /// </summary>
        private bool availableShifts = false;
        public bool AvailableShifts
        {
            get {return availableShifts;}
            set
            {
                availableShifts = value;
                OnPropertyChanged("AvailableShifts");
            }
        }

        /// <summary>
        /// The button text starts as the offer to show available shifts and is only overwritten
        /// when the page opens in available mode.
        /// </summary>
        public ShiftExchangePage (bool showAvailableShifts = false)
        {
            InitializeComponent ();

            ChangeView = new Button() { Text = App.Singleton.LanguageStrings.ESS_ShowAvailableShifts , StyleClass = new List<string> { "Default" } };
            ChangeView.Clicked += ChangeView_Clicked;
            Bar.Content = ChangeView;
            this.Bar.BindingContext = this;

            Title = App.Singleton.LanguageStrings.ESS_ShiftExchange;

            BindingContext = this;

            // These two branches set the same state as the two branches of ChangeView_Clicked.
            if(showAvailableShifts)
            {
                ViewType = LanguageStrings.ESS_Availableshifts;
                AvailableShifts = true;
                ShiftExchangeSelector.ShowAvailableShifts = AvailableShifts;
                ChangeView.Text = App.Singleton.LanguageStrings.ESS_ShowMyShifts;
                GetAvailableShift();
            }
            else
            {
                ViewType = LanguageStrings.ESS_MyPostedShifts;
                AvailableShifts = false;
                ShiftExchangeSelector.ShowAvailableShifts = AvailableShifts;
                GetMyGivenShift();
            }
        }

        readonly Button ChangeView;
        /// <summary>
        /// Flips between the lists, setting ViewType, AvailableShifts, the selector flag and the
        /// button text before starting the load.
        /// </summary>
        void ChangeView_Clicked (object sender, EventArgs e)
        {
            if(!AvailableShifts)
            {
                ViewType = LanguageStrings.ESS_Availableshifts;
                AvailableShifts = true;
                ShiftExchangeSelector.ShowAvailableShifts = AvailableShifts;
                ChangeView.Text = App.Singleton.LanguageStrings.ESS_ShowMyShifts;
                GetAvailableShift();
            }
            else
            {
                ViewType = LanguageStrings.ESS_MyPostedShifts;
                AvailableShifts = false;
                ShiftExchangeSelector.ShowAvailableShifts = AvailableShifts;
                ChangeView.Text = App.Singleton.LanguageStrings.ESS_ShowAvailableShifts;
                GetMyGivenShift();
            }

        }

        private void RefreshGivenShift()
        {
            GetMyGivenShift();
        }

        private void RefreshAvailableShift()
        {
            GetAvailableShift();
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; ShiftExchangeData changes only after
        /// the server call returns.
        /// </summary>
        public async void GetMyGivenShift()
        {
            HelperMethods.ShowBusyIndicator();

            List<DORLALIA.Services.Foundation.EmployeeManagement.ShiftExchangeItem> itmes = new List<DORLALIA.Services.Foundation.EmployeeManagement.ShiftExchangeItem>();
            try
            {
                itmes = await Managers.ShiftExchangeManagerProxy.GetMyGivenShifts(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);
            }
            catch(BadSessionException ex)
            {
                // Returns before any list is built, so ShiftExchangeData keeps its previous rows.
                HelperMethods.HandleBadSession(ex);
                return;
            }

            List<ShiftExchangeData> data = new List<ShiftExchangeData>();

            // A null response gives an empty list rather than null, so the bound view shows zero
            // rows.
            if (itmes != null)
            {
                for(int i = 0; i < itmes.Count; i++)
                {
                    // false marks these rows as the employee's own posted shifts;
                    // GetAvailableShift passes true instead.
                    ShiftExchangeData _shift = new ShiftExchangeData(itmes[i], false);
                    data.Add(_shift);
                }
            }

            ShiftExchangeData = data;

           HelperMethods.HideBusyIndicator();
        }

        public void DeleteGivenShift(ShiftExchangeData row)
        {
            // Only a true result from the dialog cancels the exchange; any other answer leaves the
            // shift posted.
            HelperMethods.Confirm("", App.Singleton.LanguageStrings.ESS_CancelShiftExchange, LanguageStrings.All_OK, LanguageStrings.All_Cancel, (result) =>
            {
                if (result)
                {
                    RemoveShiftExchangeItem(row);
                }
            });
        }

        private async void RemoveShiftExchangeItem(ShiftExchangeData row)
        {
            HelperMethods.ShowBusyIndicator();
            DORLALIA.Services.Foundation.Common.CancelShiftExchangeResult result = DORLALIA.Services.Foundation.Common.CancelShiftExchangeResult.Success;

            try
            {
                // Uses the row's own ShiftExchangeType and ID, whereas AcceptShift reads them from
                // item.source.
                result = await Managers.ShiftExchangeManagerProxy.CancelShiftExchange(
                    App.Singleton.Employee.Session, row.ShiftExchangeType, row.ID, true);
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }

            // The alert text comes from the cancel result, then the posted list is reloaded from
            // the server.
            HelperMethods.DisplayAlert("", HelperMethods.GetCancelResultMessage(result));
            // GetMyGivenShift is async void, so the next line runs without waiting for the reload
            // to finish.
            RefreshGivenShift();

            HelperMethods.HideBusyIndicator();
        }

        public async void GetAvailableShift()
        {
            HelperMethods.ShowBusyIndicator();
            // Starts as null, unlike the empty list in GetMyGivenShift; the null check below
            // handles both cases.
            List<DORLALIA.Services.Foundation.EmployeeManagement.ShiftExchangeItem> itmes = null; 
            try
            {
                 itmes = await Managers.ShiftExchangeManagerProxy.GetAvailableShifts(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }

            List<ShiftExchangeData> data = new List<ShiftExchangeData>();

            if (itmes != null)
            {
                for (int i = 0; i < itmes.Count; i++)
                {
                    ShiftExchangeData _shift = new ShiftExchangeData(itmes[i], true);
                    data.Add(_shift);
                }
            }
            ShiftExchangeData = data;
            HelperMethods.HideBusyIndicator();
        }

        public void AcceptShiftExchange(ShiftExchangeData item)
        {
            // The warning stays empty unless item.source.IsForUnavailable is set; in that case a
            // line break plus the warning is appended to the confirmation text.
            string unavailableWarning = "";
            if(item.source.IsForUnavailable)
            {
                unavailableWarning = Environment.NewLine + App.Singleton.LanguageStrings.ESS_ThisShiftIsForUnavailable;
            }

            HelperMethods.Confirm("", App.Singleton.LanguageStrings.ESS_ExchangeToThisShift + unavailableWarning, LanguageStrings.All_OK, LanguageStrings.All_Cancel, (result) =>
            {
                if (result)
                {
                    AcceptShift(item);
                }
            });
        }

        public async void AcceptShift(ShiftExchangeData item)
        {
            HelperMethods.ShowBusyIndicator();
            // Starts as Error, but only a completed call reaches the alert, so the alert always
            // shows the server's answer.
            DORLALIA.Services.Foundation.Common.AcceptShiftExchangeResult result = DORLALIA.Services.Foundation.Common.AcceptShiftExchangeResult.Error;

            try
            {
                result = await Managers.ShiftExchangeManagerProxy.AcceptShiftExchange(
                   App.Singleton.Employee.Session, item.source.ShiftExchangeType, item.source.ID, App.Singleton.Employee.EmployeeID);
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
                return;
            }

            // Shows the message for the accept result, then reloads the available list so it
            // matches the server.
            HelperMethods.DisplayAlert("", HelperMethods.GetAcceptResultMessage(result));
            RefreshAvailableShift();

            HelperMethods.HideBusyIndicator();
        }


    }
}
