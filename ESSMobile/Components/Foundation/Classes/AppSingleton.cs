/*
 * Holds the app-wide state shared by every screen: the current server URL, employee, language
 * strings, system options and reference lists such as fiscal weeks, activities, KPIs and hours
 * banks. RefreshBusinessData loads all of these from FoundationManager and then replaces the
 * application's root page. Because of this, the lookup helpers further down only work after a
 * successful refresh. Those helpers scan the loaded lists and return the first match, or null or
 * an empty string when nothing matches. The alert helpers show dialogs on the current root page,
 * and Confirm takes its default button text from the loaded language strings.
 */
using ESS.Service.Classes;
using ESS.services.Classes;
using ESSMobile.Base;
using ESSMobile.Classes;
using ESSMobile.Components.Foundation.Views;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.Base.Currency;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using DiscussionBoardComponents = ESSMobile.Components.DiscussionBoards.Views;
using LandingComponents = ESSMobile.Components.Landing.Views;
using RequestComponents = ESSMobile.Components.TimeOffRequests.Views;

namespace ESSMobile.Components.Foundation.Classes
{
    public class AppSingleton : INotifyPropertyChanged
    {
        public MainPage MainPage { get; set; }
        public MainTabbedPage MainTabbedPage { get; set; }
        public LandingComponents.LandingPage LandingPage { get; set; }
        public RequestComponents.TimeOffRequestPage TimeOffRequestPage { get; set; }
        public DiscussionBoardComponents.DiscussionBoardPage DiscussionBoardPage { get; set; }
        /// <summary>
        /// Version is compared with 3 and 4 in RefreshBusinessData: it picks the kind of root page
        /// and decides whether borrowed stores are loaded.
        /// </summary>
        public float Version { get; set; }
        public string URL { get; set; }
        public bool IsBusy { get; set; }
        public EmployeeInfo Employee { get; set; }
        public LoginLanguageStrings LoginLanguageStrings { get; set; }
        public LanguageStrings LanguageStrings { get; set; }
        public SystemOptions SystemOptions { get; set; }
        public List<FiscalWeek> FiscalWeeksWithData { get; set; }
        public List<FiscalWeek> FiscalWeeksForScheduler { get; set; }
        public List<Activity> Activities { get; set; }
        public List<EmployeeStatus> EmployeeStatusTypes { get; set; }
        public List<KPI> KPIs { get; set; }
        public List<HoursBankField> HoursBankFields { get; set; }
        public List<StringNumber> HoursBankFieldsKeyValues { get; set; }
        public List<Currency> Currencies { get; set; }
        public List<Zone> Zones { get; set; }
        public List<BlackoutPeriod> BlackoutPeriods { get; set; }
        public List<BorrowedStoreInfo> BorrowedStores { get; set; }
        public string Culture { get; set; }
        public CultureInfo CultureInfo { get; set; }
        public Dictionary<string, string> Languages { get; set; }
        /// <summary>
        /// This is cleared when a refresh fails; on the success path it is left as it is.
        /// </summary>
        public bool ProcessingLogin { get; set; }

        public AppSingleton()
        {
        }

        /// <summary>
        /// The auto-properties don't raise this event themselves; listeners are told of a change
        /// only when OnPropertyChanged is called with the property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The alert is queued onto the UI thread, so the returned task completes without waiting
        /// for the user to dismiss it. Callers can run this from a background thread.
        /// </summary>
        public async Task DisplayAlert(string title, string message, string cancel = "")
        {
            if (string.IsNullOrEmpty(cancel))
                cancel = "Cancel";

            Device.BeginInvokeOnMainThread(async () =>
            {
                await DisplayAlertSync(title, message, cancel);
            });

            await Task.CompletedTask;
        }

        /// <summary>
        /// The Uri constructor only accepts absolute URIs. A value without a scheme, such as a bare
        /// host name, throws and so gives false, as does a null or empty URL.
        /// </summary>
        internal bool IsURLValid()
        {
            if (!string.IsNullOrEmpty(URL))
            {
                try
                {
                    Uri uriResult = new Uri(URL);

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        internal bool IsURLValid(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    Uri uriResult = new Uri(url);

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        async Task DisplayAlertSync(string title, string message, string cancel)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, cancel);
        }

        /// <summary>
        /// The result is true when the user taps the yes button. The default button texts come from
        /// LanguageStrings, so RefreshBusinessData must have loaded them before this is called
        /// without yes and no.
        /// </summary>
        public async Task<bool> Confirm(string title, string message, string yes = null, string no = null)
        {
            if (string.IsNullOrEmpty(yes))
                yes = App.Singleton.LanguageStrings.ESS_Yes;

            if (string.IsNullOrEmpty(no))
                no = App.Singleton.LanguageStrings.All_No;

            return await Application.Current.MainPage.DisplayAlert(title, message, yes, no);
        }

        public void OnPropertyChanged(string prop)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Only the employee's single store ID is returned, as a string; Employee must already be
        /// set.
        /// </summary>
        public string GetStoreIDs()
        {
            return Employee.StoreID.ToString();
        }

        /// <summary>
        /// The data is fetched in sequence, and each result is stored as soon as it arrives. If a
        /// call fails partway, the earlier lists stay updated and the later ones keep their old
        /// values.
        /// </summary>
        public async Task RefreshBusinessData()
        {
            try
            {
                this.SystemOptions = await Managers.FoundationManager.Instance.GetSystemOptions(null);
                // Language strings are merged with the bundled defaults before they are stored, so
                // blank values from the server never reach the UI.
                ProcessLanguageStrings(await Managers.FoundationManager.Instance.GetLanguageStrings(null));

                this.FiscalWeeksWithData =  await Managers.FoundationManager.Instance.GetFiscalWeeksWithData(null);
                this.FiscalWeeksForScheduler = await Managers.FoundationManager.Instance.GetFiscalWeeksForScheduler(null);
                this.Activities = await Managers.FoundationManager.Instance.GetAllActivities(null);
                this.EmployeeStatusTypes = await Managers.FoundationManager.Instance.GetEmployeeStatusTypes(null);
                this.KPIs = await Managers.FoundationManager.Instance.GetKPIs();
                this.HoursBankFields = await Managers.FoundationManager.Instance.GetHoursBankFields(null);
                this.Currencies = await Managers.FoundationManager.Instance.GetCurrencies(null);
                this.Zones = await Managers.FoundationManager.Instance.GetZonesByStoreID(null);
                this.BlackoutPeriods = await ESSMobile.Managers.FoundationManager.Instance.GetBlackoutPeriods(null);


                // The root page is built only after every list above is loaded. Version 3 or later
                // gets the tabbed shell, which MorePage later depends on; older versions get the
                // plain MainPage.
                if (App.Singleton.Version >= 3)
                {
                    this.MainTabbedPage = new MainTabbedPage();
                    Application.Current.MainPage = MainTabbedPage;
                }
                else
                {
                    this.MainPage = new MainPage();
                    Application.Current.MainPage = MainPage;
                }
                

                if (App.Singleton.Version >= 4)
                {
                    BorrowedStores = await ESSMobile.Managers.FoundationManager.Instance.GetEmployeeBorrowedStores(null);
                }
                // The busy indicator is hidden here only on the success path.
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException ex)
            {
                App.Singleton.ProcessingLogin = false;
                HelperMethods.HandleBadSession(ex);
            }
            catch (Exception ex)
            {
                App.Singleton.ProcessingLogin = false;
                // Any other error is passed on to the caller after the login flag has been reset.
                throw;
            }
        }

        /// <summary>
        /// Both bounds are inclusive, and the first week in list order that contains the date wins.
        /// If no week contains the date, the result is null.
        /// </summary>
        public FiscalWeek GetFiscalWeekFromDate(DateTime date, bool useDataWeeks)
        {
            // Stripping the time matters when WeekEndingDate is stored at midnight. Without it, an
            // afternoon time on the last day of a week would be later than the end date and would
            // not match that week.
            DateTime tempDateTime = date.Date;    //to remove any potential time generated by the browser controls

            if (useDataWeeks)
            {
                for (int i = 0; i < FiscalWeeksWithData.Count; i++)
                {
                    if (FiscalWeeksWithData[i].WeekStartingDate <= tempDateTime && tempDateTime <= FiscalWeeksWithData[i].WeekEndingDate)
                        return FiscalWeeksWithData[i];
                };
            }
            else
            {
                for (int i = 0; i < FiscalWeeksForScheduler.Count; i++)
                {
                    if (FiscalWeeksForScheduler[i].WeekStartingDate <= tempDateTime && tempDateTime <= FiscalWeeksForScheduler[i].WeekEndingDate)
                        return FiscalWeeksForScheduler[i];
                };
            }

            return null;
        }

        /// <summary>
        /// This overload searches the scheduler weeks, not the weeks with data.
        /// </summary>
        public FiscalWeek  GetFiscalWeekFromDate(DateTime date)
        {
            return GetFiscalWeekFromDate(date, false);
        }

        /// <summary>
        /// Reflection matches each resource key to a public property of the same name on the
        /// LanguageStrings instance, and keys with no matching property are skipped. A default only
        /// fills a property that is null or empty. For example, if ESS_Yes came back blank from the
        /// server, it receives the resource text; if it came back filled, it is kept.
        /// </summary>
        private void ProcessLanguageStrings(LanguageStrings ls)
        {
            // The resource set is created if needed, and parent cultures are used when the current
            // UI culture has no resources of its own.
            var resourceSet = DefaultLanguageStrings.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);

            var myEnum = resourceSet.GetEnumerator();

            while (myEnum.MoveNext())
            {
                if (myEnum != null)
                {
                    string key = myEnum.Key != null ? myEnum.Key.ToString() : "";
                    string value = myEnum.Value != null ? myEnum.Value.ToString() : "";
                    var propertyInfo = ls.GetType().GetProperty(key);

                    if (propertyInfo != null)
                    {
                        var currentValue = propertyInfo.GetValue(ls, null);

                        if (currentValue == null || string.IsNullOrEmpty(currentValue.ToString()))    //only set the value if it's not set from the database
                            propertyInfo.SetValue(ls, value);
                    }
                }
            }

            // This fallback is applied after the merge, in case neither the server nor the
            // resources supplied the text.
            if (string.IsNullOrEmpty(ls.ESS_NoShiftScheduled))
                ls.ESS_NoShiftScheduled = "No Shift Scheduled";

            LanguageStrings = ls;
        }

        /// <summary>
        /// An empty string is returned both when the list is empty and when no bank has the given
        /// type.
        /// </summary>
        public string GetHoursBankCaption(int bankType)
        {
            if (HoursBankFields.Count > 0)
            {
                for (int x = 0; x < HoursBankFields.Count; x++)
                {
                    if (HoursBankFields[x].Type == bankType)
                    {
                        return HoursBankFields[x].Name;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Codes are compared with ordinal string equality, so matching is case-sensitive. If no
        /// bank has the code, null is returned.
        /// </summary>
        public HoursBankField GetBankByCode(string bankCode)
        {
            HoursBankField result = null;

            if (HoursBankFields.Count > 0)
            {
                for (int x = 0; x < HoursBankFields.Count; x++)
                {
                    if (HoursBankFields[x].Code == bankCode)
                    {
                        result = HoursBankFields[x];
                        break;
                    }
                }
            }

            return result;
        }


        public Activity FindActivity(int activityID)
        {
            for (int x = 0; x < Activities.Count; x++)
            {
                if (Activities[x].ActivityID == activityID)
                    return Activities[x];
            }

            return null;
        }

        public Activity FindActivity(string code)
        {
            for (int i = 0; i < Activities.Count; i++)
            {
                if (Activities[i].Code == code)
                    return Activities[i];
            }

            return null;
        }

        /// <summary>
        /// A KPI is returned only if it has a ranking position and its name equals
        /// SystemOptions.EmployeeReportingTargetKPI; otherwise the result is null.
        /// </summary>
        public KPI GetEmployeeRankedSalesKPI()
        {
            for (int x = 0; x < KPIs.Count; x++)
            {
                if (KPIs[x].EmployeeRanking != null && KPIs[x].Name == SystemOptions.EmployeeReportingTargetKPI)
                    return KPIs[x];
            }
            return null;
        }

        /// <summary>
        /// Only KPIs with a ranking are kept, sorted by ascending position. For example, rankings
        /// 3, 1, 2 come back in the order 1, 2, 3.
        /// </summary>
        public List<KPI> GetEmployeeRankingsKPIs()
        {
            List<KPI> kpis = new List<KPI>();

            for (int i = 0; i < KPIs.Count; i++)
            {
                if (KPIs[i].EmployeeRanking != null)
                    kpis.Add(KPIs[i]);
            }

            //sorting by position
            kpis.Sort(delegate (KPI a, KPI b)
            {
                // List.Sort is not stable, so KPIs that share a ranking value may come back in any
                // order relative to each other.
                return a.EmployeeRanking.Value - b.EmployeeRanking.Value;
            });

            return kpis;
        }
        
    }

}
