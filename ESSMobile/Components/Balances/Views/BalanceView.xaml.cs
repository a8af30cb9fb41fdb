/*
 * Loads the employee's balances into a view that is bound to itself. The constructor wires up
 * bindings and starts GetBalances. GetBalances requests today's hour-bank balances and the
 * contract balance, then turns each result into a BalanceItemData. It publishes the finished list
 * through the BalanceItemData property so the bindings refresh. Only the vacation bank also gets
 * its expiring amounts, formatted as short dates and two-decimal numbers.
 */
using System.Collections.Generic;
using ESSMobile.Components.Balances.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Balances.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BalanceView : BaseContentView
    {
        /// <summary>
        /// Null until the first successful load.
        /// </summary>
        private List<BalanceItemData> balanceItemData;

        public List<BalanceItemData> BalanceItemData
        {
            get => balanceItemData;
            // Bindings refresh only when a new list is assigned here, because adding to a List<T>
            // in place raises no change notice.
            set
            {
                balanceItemData = value;
                OnPropertyChanged("BalanceItemData");
            }
        }

        public BalanceView()
        {
            InitializeComponent();
            BindingContext = this;
            Title = App.Singleton.LanguageStrings.ESS_Balances;
            // Bar gets its own BindingContext, so its bindings also resolve against this view, for
            // example Title.
            Bar.BindingContext = this;
            // Fire-and-forget: the constructor returns before any data arrives, and the list is
            // filled in later.
            GetBalances();
        }

        public async void GetBalances()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();
                var list = new List<BalanceItemData>();
                // Both requests pass today's date as yyyy-MM-dd and run one after the other, not
                // in parallel.
                var data = await Managers.BalanceManagerProxy.GetBalances(App.Singleton.Employee.Session,
                    App.Singleton.Employee.EmployeeID, System.DateTime.Today.ToString("yyyy-MM-dd"));

                var contractBalance = await Managers.BalanceManagerProxy.GetContractBalance(App.Singleton.Employee.Session,
                    App.Singleton.Employee.EmployeeID, System.DateTime.Today.ToString("yyyy-MM-dd"));

                foreach (var item in data)
                {
                    var newItem = new BalanceItemData(item,
                        App.Singleton.GetHoursBankCaption(item.BalanceType));
                    var vacBalance = App.Singleton.GetBankByCode("VACATION");

                    if (vacBalance != null && vacBalance.Type == item.BalanceType)
                    {
                        // Vacation rows always get a list, left empty when the server sends none.
                        newItem.ExpiringBalances = new List<ExpiringBalanceString>();
                        if (item.ExpiringBalances != null)
                        {
                            foreach (var expBalance in item.ExpiringBalances)
                            {
                                // The date follows the app's CultureInfo, while N2 uses the
                                // thread's current culture, so 7.5 becomes "7.50" with that
                                // culture's separators.
                                var expitem = new ExpiringBalanceString
                                {
                                    ExpireDate = expBalance.ExpireDate.ToString(App.Singleton.CultureInfo.DateTimeFormat
                                        .ShortDatePattern),
                                    Amount = expBalance.Amount.ToString("N2")
                                };
                                newItem.ExpiringBalances.Add(expitem);
                            }
                        }
                        newItem.IsVacation = true;
                    }
                    list.Add(newItem);
                }
                if (contractBalance != null)
                {
                    // The synthetic contract row has no source item or caption; Taken shows the
                    // monthly hours and Balance shows the current hours.
                    list.Add(new BalanceItemData(null, null)
                    {
                        Bank = LanguageStrings.ESS_ContractBalance,
                        Taken = contractBalance.MonthlyHours.ToString("N2"),
                        Balance = (contractBalance.CurrentHours).ToString("N2"),
                        IsContract = true
                    });
                }

                BalanceItemData = list;
                // A bad session leaves the handler to hide the busy indicator; any other exception
                // keeps the previous list.
                HelperMethods.HideBusyIndicator();
            }
            catch (ESSMobile.Classes.BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
            catch (System.Exception)
            {
                // An async void method must not let an exception escape.
                HelperMethods.HideBusyIndicator();
            }
        }
    }
}
