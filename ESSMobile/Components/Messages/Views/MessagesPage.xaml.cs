/*
 * Shows the signed-in employee's messages and lets one be deleted. Each time the view appears, it
 * fetches the messages for the current session and employee, copies them into display items, and
 * assigns the new list through a property that raises change notification for the bindings.
 * Deleting sends one message ID to the service and then reloads the whole list. A bad-session
 * error from either service call goes to the shared session handler.
 */
using ESSMobile.Components.Messages.Classes;
using ESSMobile.Managers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Messages.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesPage : BaseContentView
    {
        List<EmployeeMessageList> employeeMessageList;

        public List<EmployeeMessageList> EmployeeMessageList
        {
            get { return employeeMessageList; }
            set
            {
                employeeMessageList = value;
                // A plain List does not report added items, so bound views only update when a
                // whole new list is assigned here.
                OnPropertyChanged();
            }
        }

        public MessagesPage()
        {
            InitializeComponent();

            // Binding to itself lets the XAML bind straight to EmployeeMessageList.
            BindingContext = this;
            Title = App.Singleton.LanguageStrings.AtAGlance_Messages;
        }

        private async Task RefreshAsync()
        {
            try
            {
                List<EmployeeMessageList> messages = new List<EmployeeMessageList>();

                List<ESS.services.Classes.EmployeeMessage> result = await MessagesManagerProxy.GetEmployeeMessagesForESS(App.Singleton.Employee.Session, App.Singleton.Employee.EmployeeID);

                if (result != null && result.Count > 0)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        var msgList = new EmployeeMessageList
                        {
                            EmployeeMessageID = result[i].EmployeeMessageID,
                            Dates = result[i].Dates
                        };
                        // Only the text before the first colon is kept as the subject, so "Leave:
                        // approved" becomes "Leave". A subject with no colon is kept whole.
                        string[] strArray = result[i].Subject.Split(':');
                        msgList.Subject = strArray[0];

                        msgList.Message = result[i].Message;
                        messages.Add(msgList);
                    }
                }
                // A null or empty result still assigns an empty list, which clears the display.
                EmployeeMessageList = messages;
            }
            catch (ESSMobile.Classes.BadSessionException e)
            {
                HelperMethods.HandleBadSession(e);
                return;
            }
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            HelperMethods.ShowBusyIndicator();
            await RefreshAsync();
            HelperMethods.HideBusyIndicator();
        }

        public async void DeleteMessageClicked(EmployeeMessageList data)
        {
            HelperMethods.ShowBusyIndicator();
            try
            {
                await MessagesManagerProxy.DeleteEmployeeMessage(App.Singleton.Employee.Session, data.EmployeeMessageID);
            }
            catch (ESSMobile.Classes.BadSessionException e)
            {
                HelperMethods.HandleBadSession(e);
                return;
            }
            // The list is reloaded from the service rather than having the deleted item removed
            // locally.
            await RefreshAsync();
            HelperMethods.HideBusyIndicator();
        }

    }
}
