/*
 * Static helpers shared by the app's pages, all reading or changing state held on App.Singleton.
 * The theme colors are computed once, when any member of the class is first used, so
 * Application.Current must already exist by then. A counter keeps the busy indicator on while
 * overlapping operations run. Bad sessions trigger a sign-out that returns to the login page.
 * Server result enums are turned into localized text from App.Singleton.LanguageStrings, and
 * minutes, numbers and currency are formatted for display. Alerts and action sheets are queued on
 * the main thread and hand their answers back through callbacks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ESSMobile.Interfaces;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.Base.Currency;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Base.Fiscal;
using Xamarin.Essentials;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
using ExchangeShiftRequestResult = DORLALIA.Services.Foundation.Common.ExchangeShiftRequestResult;
using ESSMobile.Classes;
using Xamarin.Forms.Xaml;
using ESSMobile.Helpers;
using ESSMobile.Components.Login.Views;

namespace ESSMobile
{
    public static class HelperMethods
    {
        /// <summary>
        /// Static initializers read the theme only once, so these values keep the theme that was
        /// active at first use, even if the device theme changes later.
        /// </summary>
        public static Color _DEFAULTCOLOR = Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#0C0C0C") : Color.FromHex("#FFFFFF");
        public static Color _ODDROWCOLOR  = Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#313131")  : Color.FromHex("#E7E9F0");
        public static Color LABELCOLOR    = Color.FromHex("#068ACA");
        public static Color _UNCLICKABLE =
            Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#181818") : Color.FromHex("#068ACA");

        public static Color _UNCLICKABLE_TEXT = Color.FromHex("#FFFFFF");

        public static Color CALENDAR_BLOCKCOLOR = Color.FromHex("#0177BC");
        public static Color CALENDAR_TEXTCOLOR = Color.White;
        /// <summary>
        /// Fixed light and dark row colors, so callers can choose a variant at run time instead of
        /// relying on the theme captured in the fields above.
        /// </summary>
        public static Color LightEven = Color.FromHex("#FFFFFF");
        public static Color DarkEven = Color.FromHex("#0C0C0C");
        public static Color LightOdd = Color.FromHex("#E7E9F0");
        public static Color DarkOdd = Color.FromHex("#313131");

        /// <summary>
        /// Number of ShowBusyIndicator calls not yet matched by HideBusyIndicator; IsBusy stays
        /// true while it is above zero.
        /// </summary>
        private static int busyCount = 0;

        #region  Busy Indicators

        /// <summary>
        /// Calls must be paired with HideBusyIndicator. The property change is raised by hand so
        /// that views bound to App.Singleton.IsBusy update.
        /// </summary>
        public static void ShowBusyIndicator()
        {
            busyCount++;
            App.Singleton.IsBusy = true;
            App.Singleton.OnPropertyChanged("IsBusy");
        }

        /// <summary>
        /// Indicators are cleared before the page swap so that no spinner is left showing over the
        /// login page.
        /// </summary>
        public static void HandleBadSession(BadSessionException ex)
        {
            HideAllBusyIndicators();
            HelperMethods.LogOut();
            AppInsightHelper.LogException(ex, ex.ExceptionGuid, "BadSession Logging out employee", false);
        }

        public static void LogOut()
        {
            // The sign-out task is started but not awaited, so the employee is cleared and the
            // login page shown at once. Any failure of that task is not observed here.
            if (Okta.Xamarin.OktaContext.Current != null) {
                _ = Okta.Xamarin.OktaContext.Current.SignOutAsync(null);
            }
            App.Singleton.Employee = null;
            // Replacing MainPage discards the whole current navigation stack.
            Application.Current.MainPage =  new LoginPage();
        }

        public static void HideAllBusyIndicators()
        {
	        // Resets the counter whatever its value, including a negative one. When nothing is
	        // counted, no change notification is raised.
	        if (busyCount != 0)
	        {
                App.Singleton.IsBusy = false;
		        busyCount = 0;
		        App.Singleton.OnPropertyChanged("IsBusy");
	        }
        }

        public static void HideBusyIndicator()
        {
            // The count is not clamped at zero. For example, two shows and one hide leave 1, so
            // the spinner stays on. A negative count remains until HideAllBusyIndicators resets
            // it.
            busyCount--;
            if (busyCount <= 0)
            {
                App.Singleton.IsBusy = false;
                App.Singleton.OnPropertyChanged("IsBusy");
            }
        }

        #endregion

        public static string GetDateString(System.DateTime date)
        {
            // "d" is the short date pattern of the current culture, so the output varies with the
            // device locale.
            return date.ToString("d");
        }

        /// <summary>
        /// Builds a new dictionary on each call. Both -3 and -18 map to "Sale".
        /// </summary>
        public static Dictionary<int, string> GetCommunicationIconMapping()
        {
            return new Dictionary<int, string>
            {
                {-2, "Document"},
                 {-3, "Sale"},
                {-4, "Attachment_icon"},
                {-5, "Bulletin"},
                {-6, "Calculator"},
                {-7, "Chart"},
                {-8, "Clock"},
                {-9, "Coffee"},
                {-10, "Document_2"},
                {-11, "Dress"},
                {-12, "EmployeeMessage"},
                {-13, "Employee"},
                {-14, "EmployeeTraining"},
                {-15, "Files"},
                {-16, "Holidays"},
                {-17, "Invoice"},
                {-18, "Sale"},
                {-19, "ShoppingBag"},
                {-20, "ShoppingCart"},
                {-21, "Socks"},
                {-22, "Store"},
                {-23, "Tee"},
                {-24, "Top"},
                {-25, "Watch"}
            };
        }

        /// <summary>
        /// A larger rank than the previous one counts as up. For example, rank 5 against 3 gives
        /// diff 2, which is "rankUp.svg". Equal values, or NaN (where every comparison is false),
        /// give "rankSame.svg".
        /// </summary>
        internal static string GetIcon(double rank, double previousRank)
        {
            var diff = rank - previousRank;
            if (diff > 0)
            {
                return "rankUp.svg";
            }

            if (diff < 0)
            {
                return "rankDown.svg";
            }
            return "rankSame.svg";
        }

        public static string ImageUrl(int? fileID, bool thumbnail = true, int width = 150)
        {
            // Requires a logged-in Employee. The session is embedded as JSON text, a null fileID
            // gives an empty fileid, and the bool is written as "True" or "False".
            return $"{App.Singleton.URL}services/image.aspx?session={JsonConvert.SerializeObject( App.Singleton.Employee.Session)}&fileid={fileID}&thumbnail={thumbnail}&maxsize={width}";
        }

       
        /// <summary>
        /// Returns before the alert is shown. A null or empty message shows nothing at all.
        /// </summary>
        public static void DisplayAlert(string title, string message, string ok = null)
        {
                if (ok == null)
                {
                    // Falls back to the literal "OK" when the language strings have not loaded
                    // yet, for example before login.
                    if (App.Singleton.LanguageStrings != null)
                    {
                        ok = App.Singleton.LanguageStrings.All_OK;
                    }
                    else
                    {
                        ok = "OK";
                    }
                }

                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        // The non-greedy pattern removes each tag separately, so "<b>Hi</b>" is
                        // shown as "Hi".
                        await Application.Current.MainPage.DisplayAlert(title, Regex.Replace(message, "<.*?>", String.Empty), ok);
                    }

                });

        }
        

        /// <summary>
        /// Result values not listed below give an empty string, so callers get text rather than an
        /// exception.
        /// </summary>
        public static string GetCancelResultMessage(CancelShiftExchangeResult result)
        {
            switch (result)
            {
                case CancelShiftExchangeResult.Cancelled:
                    return App.Singleton.LanguageStrings.ESS_Cancelled;
                case CancelShiftExchangeResult.AlreadyRejectedByManager:
                    return App.Singleton.LanguageStrings.ESS_AlreadyRejectedByManager;
                case CancelShiftExchangeResult.AlreadyApprovedByManager:
                    return App.Singleton.LanguageStrings.ESS_AlreadyApprovedByManager;
                case CancelShiftExchangeResult.AlreadyCancelled:
                    return App.Singleton.LanguageStrings.ESS_AlreadyCancelled;
                case CancelShiftExchangeResult.AlreadyRejectedByRecipient:
                    return App.Singleton.LanguageStrings.ESS_AlreadyRejectedByRecipient;
                
                case CancelShiftExchangeResult.DoesNotExist:
                    return App.Singleton.LanguageStrings.ESS_DoesNotExist;


            }
            return "";
        }

        /// <summary>
        /// Unlisted accept results fall through to the empty string at the end.
        /// </summary>
        public static string GetAcceptResultMessage(AcceptShiftExchangeResult result)
        {
            switch (result)
            {
                case AcceptShiftExchangeResult.Accepted:
                    return App.Singleton.LanguageStrings.ESS_Accepted;
                case AcceptShiftExchangeResult.AlreadyTaken:
                    return App.Singleton.LanguageStrings.ESS_AlreadyTakenBySomeoneElse;
                case AcceptShiftExchangeResult.Cancelled:
                    return App.Singleton.LanguageStrings.ESS_HasBeenCancelled;
                case AcceptShiftExchangeResult.NoLongerAvailable:
                    return App.Singleton.LanguageStrings.ESS_ShiftNoLongerAvailable;
                case AcceptShiftExchangeResult.ScheduleLocked:
                    return App.Singleton.LanguageStrings.ESS_ScheduleLocked;
                    
                case AcceptShiftExchangeResult.DoesNotExist:
                    return App.Singleton.LanguageStrings.ESS_DoesNotExist;


            }
            return "";
        }

        /// <summary>
        /// Builds a circular avatar. A corner radius of half the size plus clipping makes the frame
        /// round; for example, size 60 gives radius 30.
        /// </summary>
        public static Frame BuildProfileImage(int? fileID, double size)
        {
            Frame frame = new Frame
            {
                HeightRequest = size,
                WidthRequest = size,
                MinimumHeightRequest = size,
                MinimumWidthRequest = size,
                CornerRadius = (float) (size / 2),
                HasShadow = false,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.LightGray,
                IsClippedToBounds = true,
                Margin = new Thickness(0,0,0,0),
                Padding = 0,
                HorizontalOptions = LayoutOptions.Start,
                
            };

            Image image = new Image
            {
                HeightRequest = size,
                WidthRequest = size,
                
                
                
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFill,
                BackgroundColor = Color.Transparent,
                Margin = 0
            };

            // A null, zero or negative fileID falls back to the bundled placeholder.
            if (fileID.HasValue && fileID > 0)
            {
                string url = ImageUrl(fileID);
                image.Source = url;
            }
            else
            {
                // Unlike the static colors, this binding follows later theme changes and switches
                // between the light and dark placeholder images.
                image.SetOnAppTheme<ImageSource>(Image.SourceProperty,"employee_Profile.png","dark_employee_profile.png");
            }

            frame.Content = image;
            return frame;
        }

        public static string GetTenantID()
        {
            return App.Singleton.SystemOptions.ClientPrefix;
        }

        

        public static string GetPostShiftResultMessage(PostShiftResult result)
        {
            switch (result)
            {
                case PostShiftResult.Posted:
                    // A successful post appends the exchange disclaimer on a new line.
                    return App.Singleton.LanguageStrings.Posted + Environment.NewLine + App.Singleton.LanguageStrings.ESS_ShiftExchangeDisclaimer;
                case PostShiftResult.ExchangesDisabled:
                    // A disabled feature gives the same empty string as an unknown result.
                    return "";
                case PostShiftResult.ShiftHasBeenChanged:
                    return App.Singleton.LanguageStrings.ESS_ShiftHasBeenChanged;
                case PostShiftResult.NobodyCanAccept:
                    return App.Singleton.LanguageStrings.ESS_NobodyCanAccept;
                case PostShiftResult.AlreadyPosted:
                    return App.Singleton.LanguageStrings.ESS_AlreadyPosted;
                case PostShiftResult.TooCloseToShiftStart:
                    return App.Singleton.LanguageStrings.ESS_TheShiftIsTooCloseToTheStartTime;
                case PostShiftResult.WillBeLessThanMin:
                    return App.Singleton.LanguageStrings.ESS_WillBeLessThanMin;
                case PostShiftResult.AlreadyExchanged:
                    return App.Singleton.LanguageStrings.ESS_AlreadyExchanged;
                case PostShiftResult.DoesNotExist:
                    return App.Singleton.LanguageStrings.ESS_DoesNotExist;
               
            }
            
            return "";
        }

	    public static string GetExchangeShiftResultMessage(ExchangeShiftRequestResult result)
	    {
		    switch (result)
		    {
			    case ExchangeShiftRequestResult.ShiftHasBeenChanged:
				    return App.Singleton.LanguageStrings.ESS_ShiftHasBeenChanged;
			    case ExchangeShiftRequestResult.NobodyCanAccept:
				    return App.Singleton.LanguageStrings.ESS_NobodyCanAccept;
			    case ExchangeShiftRequestResult.AlreadyPosted:
				    return App.Singleton.LanguageStrings.ESS_AlreadyPosted;
			    case ExchangeShiftRequestResult.TooCloseToShiftStart:
				    return App.Singleton.LanguageStrings.ESS_TheShiftIsTooCloseToTheStartTime;
			    case ExchangeShiftRequestResult.AlreadyExchanged:
				    return App.Singleton.LanguageStrings.ESS_AlreadyExchanged;
			    case ExchangeShiftRequestResult.MaxExchangesPerWeekPerStoreReached:
				    // The configured weekly limit fills the {0} placeholder in the localized text.
				    // For example, a limit of 3 puts "3" into the message.
				    return string.Format(App.Singleton.LanguageStrings.ESS_OnlyXExchangesAllowed, App.Singleton.SystemOptions.MaxShiftExchangesPerWeekPerStore.ToString());
			    case ExchangeShiftRequestResult.DoesNotExist:
				    return App.Singleton.LanguageStrings.ESS_DoesNotExist;
		    }

		    return "";
	    }

	    public static string GetExchangeShiftMessage(ExchangeShiftResult result)
	    {
		    switch (result)
		    {
			    case ExchangeShiftResult.Requested:
				    // Only "<b>" and "</br>" are removed from the disclaimer, so other tags such
				    // as "</b>" remain unless the text is shown through DisplayAlert, which strips
				    // them.
				    return App.Singleton.LanguageStrings.ESS_ShiftExchangeRequested + Environment.NewLine + App.Singleton.LanguageStrings.ESS_ShiftExchangeDisclaimer.Replace("<b>","").Replace("</br>","");
			    case ExchangeShiftResult.ExchangingDisabled:
				    return "";
			    case ExchangeShiftResult.ShiftHasBeenChanged:
				    return App.Singleton.LanguageStrings.ESS_ShiftHasBeenChanged;
			    case ExchangeShiftResult.AlreadyPosted:
				    return App.Singleton.LanguageStrings.ESS_AlreadyPosted;
			    case ExchangeShiftResult.TooCloseToShiftStart:
				    return App.Singleton.LanguageStrings.ESS_TheShiftIsTooCloseToTheStartTime;
			    case ExchangeShiftResult.AlreadyExchanged:
				    return App.Singleton.LanguageStrings.ESS_AlreadyExchanged;
			    case ExchangeShiftResult.MaxExchangesPerWeekPerStoreReached:
				    return string.Format(App.Singleton.LanguageStrings.ESS_OnlyXExchangesAllowed, App.Singleton.SystemOptions.MaxShiftExchangesPerWeekPerStore.ToString());
			    case ExchangeShiftResult.DoesNotExist:
				    return App.Singleton.LanguageStrings.ESS_DoesNotExist;
		    }

		    return "";
	    }

	    /// <summary>
	    /// Returns at once; the callback runs later on the main thread with true when the yes
	    /// button was chosen. The callback must not be null.
	    /// </summary>
	    public static void Confirm(string title, string message, string yes, string no, Action<bool> callback)
        {
            bool result = false;
            Device.BeginInvokeOnMainThread(async () =>
            {
                result = await Application.Current.MainPage.DisplayAlert(title, message, yes, no);
                callback.Invoke(result);
            });
        }

        /// <summary>
        /// Adds up End minus Start for each paid activity and divides by 60. With minute values,
        /// 480 to 990 adds 510/60 = 8.5 hours. A null Paid flag counts as unpaid.
        /// </summary>
        public static decimal CalculateShiftTotal(List<ESS.services.Classes.ESSEmployeeActivity> employeeActivities)
        {
	        decimal result = 0;
	        for (int i = 0; i < employeeActivities.Count; i++)
	        {
		        if (App.Singleton.FindActivity(employeeActivities[i].ActivityID).Paid == true)
		        {
			        result = result + (Convert.ToDecimal(employeeActivities[i].End - employeeActivities[i].Start) / (Convert.ToDecimal(60)));
		        }
	        }
	        // Math.Round with no mode rounds midpoints to even, so 8.125 becomes 8.12.
	        return Math.Round(result,2);
        }

        public static FiscalWeek GetFiscalWeekFromDate(DateTime date)
        {
            // Both ends of the range are inclusive and include the time of day. Returns null when
            // no loaded fiscal week contains the date.
            return App.Singleton.FiscalWeeksForScheduler.FirstOrDefault(x => date >= x.WeekStartingDate && date <= x.WeekEndingDate);

        }

        public static string[] GetESSActivityCodes(List<ESS.services.Classes.ESSEmployeeActivity> activities)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < activities.Count; i++)
            {
                Activity activity = App.Singleton.FindActivity(activities[i].ActivityID);
                // Activities with a null or empty flag are skipped, and repeated flags appear only
                // once in the result.
                if (!string.IsNullOrEmpty(activity.ESSSchFlag))
                {
                    names.Add(activity.ESSSchFlag);
                }
            }
            return names.Distinct().ToArray();
        }

        public static string[] GetESSActivityNames(List<ESS.services.Classes.ESSEmployeeActivity> activities)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < activities.Count; i++)
            {
                Activity activity = App.Singleton.FindActivity(activities[i].ActivityID);
                // Unlike GetESSActivityCodes, names are added without an emptiness check;
                // duplicates are removed afterwards.
                names.Add(activity.Name);
            }
            return names.Distinct().ToArray();
        }

        /// <summary>
        /// Splits the value into whole hours and remaining minutes and prints total hours, so
        /// values over a day do not wrap. For example, 135 gives "2:15" and 1500 gives "25:00".
        /// </summary>
        public static string TotalMinutesToString(double totalMinutes)
        {
            double absoluteValue = Math.Abs(totalMinutes);
            string output;
            TimeSpan t = TimeSpan.FromMinutes(0);
            // Zero and positive values take this branch. A negative value is formatted from its
            // absolute value with a leading minus, so -135 gives "-2:15".
            if (absoluteValue == totalMinutes)
            {

                double hours = Math.Floor(totalMinutes / 60);
                double minutes = totalMinutes % 60;
                 
                t = t.Add(TimeSpan.FromHours(hours));
                t = t.Add(TimeSpan.FromMinutes(minutes));
                // "mm" shows only whole minutes, so 90.7 minutes gives "1:30", with the seconds
                // dropped.
                output = $"{(int)t.TotalHours}:{t:mm}";
                return output;
              
            }

            double positiveHours = Math.Floor(absoluteValue/60);
            double positiveMinutes = absoluteValue % 60;
            
            t = t.Add(TimeSpan.FromHours(positiveHours));
            t = t.Add(TimeSpan.FromMinutes(positiveMinutes));
            output = $"-{(int)t.TotalHours}:{t:mm}";
            return output;
        }

        /// <summary>
        /// True when every activity is either a PB/UB code or both paid and present. An empty list
        /// gives true, and any activity that cannot be found gives false.
        /// </summary>
        public static bool IsPaidPresent(List<ESS.services.Classes.ESSEmployeeActivity> activities)
        {
            for (int i = 0; i < activities.Count; i++)
            {
                Activity activity = App.Singleton.FindActivity(activities[i].ActivityID);
                if (activity == null)
                {
                    return false;
                }

                if ((activity.Code == "PB" || activity.Code == "UB") ||
                    (activity.Paid == true && activity.Present == true))
                {
                    continue;
                }

                  
                return false;
            }

            return true;
        }

        /// <summary>
        /// For non-negative input this prints floored total hours and a two-digit minute part. For
        /// example, 135 gives "2:15" and 1500 gives "25:00".
        /// </summary>
        public static string GetHoursString(int totalMinutes)
        {
            TimeSpan t = TimeSpan.FromMinutes(totalMinutes);
            return $"{(int) Math.Floor(t.TotalHours)}:{t.Minutes:D2}";
        }

        

        /// <summary>
        /// Extension method. Approved is shown with the ESS_Accepted text, and any unlisted state
        /// falls back to the New text.
        /// </summary>
        public static string GetTranslatedName(this TimeOffRequestStates state)
        {
            switch (state)
            {
                case TimeOffRequestStates.New:
                    return App.Singleton.LanguageStrings.ESS_New;
                case TimeOffRequestStates.Approved:
                    return App.Singleton.LanguageStrings.ESS_Accepted;
                case TimeOffRequestStates.Modified:
                    return App.Singleton.LanguageStrings.ESS_Modified;
                case TimeOffRequestStates.Denied:
                    return App.Singleton.LanguageStrings.ESS_Denied;
                default:
                    return App.Singleton.LanguageStrings.ESS_New;
            }
        }

        /// <summary>
        /// Extension on byte. Type 0 is unpaid time; any other value is looked up in the loaded
        /// hours bank fields, and the result is empty when no field matches.
        /// </summary>
        public static string GetTranslatedName(this byte type)
        {
            if (type == 0)
            {
                return App.Singleton.LanguageStrings.ESS_UnpaidTime;
            }
            else
            {
                var field = App.Singleton.HoursBankFields.FirstOrDefault(x => x.Type == type);

                if (field != null)
                {
                    return field.Name;
                }

                return "";
            }
        }

        /// <summary>
        /// Builds a composite format string from the chosen format and applies it with the
        /// employee's currency settings. For example, Number with precision 2 gives "{0:N2}", which
        /// turns 1234.5 into "1,234.50" under en-US. Exceptions propagate to the caller.
        /// </summary>
        public static string FormatNumber(NumberFormats numberFormat, object value, byte precision = 0)
        {
            try
            {
                // The currency lookup runs for every format, and its fields are read below, so a
                // matching currency must exist even when only a plain number is formatted.
                Currency currency = App.Singleton.Currencies.FirstOrDefault(x => x.CurrencyID == App.Singleton.Employee.CurrencyID);

                // Cloning gives a writable copy, so the symbol and patterns can be set without
                // changing the culture's own settings.
                var numberFormatInfo = CultureInfo.CurrentUICulture.NumberFormat.Clone() as System.Globalization.NumberFormatInfo;
                numberFormatInfo.CurrencySymbol = currency.Symbol;
                numberFormatInfo.CurrencyNegativePattern = currency.NegativePattern;
                numberFormatInfo.CurrencyPositivePattern = currency.PositivePattern;

                var formatString = new StringBuilder("{0:");

                switch (numberFormat)
                {
                    case NumberFormats.Number:
                        formatString.AppendFormat("N{0}", precision);
                        formatString.Append("}");
                        break;
                    case NumberFormats.Currency:
                        formatString.AppendFormat("C{0}", precision);
                        formatString.Append("}");
                        break;
                    case NumberFormats.Percent:
                        formatString.AppendFormat("N{0}", precision);
                        // The percent sign is appended as text and the value is not multiplied by
                        // 100. For example, 12.34 with precision 1 gives "12.3%".
                        formatString.Append("}%");
                        break;
                    default:
                        // Gives "{0:d}", whose meaning depends on the type of value: digits for
                        // integers and a short date for DateTime.
                        formatString.Append("d");
                        formatString.Append("}");
                        break;
                }

                return string.Format(numberFormatInfo, formatString.ToString(), value);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// All four device checks must pass, and evaluation stops at the first one that fails. A
        /// caller can pass its own helper; otherwise the platform implementation is resolved.
        /// </summary>
        public static bool TouchIDEnabled(IFingerprintHelper helper = null)
        {
            if (helper == null)
            {
                helper = DependencyService.Get<IFingerprintHelper>();
            }
            if (helper.HasFingerprintReader() && helper.HasEnrolledFingerprints() && helper.HasScreenLock() && helper.UserAcceptedFingerprintPermission())
            {
                return true;
            }
            return false;

        }
        
        /// <summary>
        /// Shows an action sheet with no destructive button. Like Confirm, it returns at once, and
        /// the callback later receives the text returned by DisplayActionSheet on the main thread.
        /// </summary>
        public static void DisplayOptions(string title, string cancel, Action<string> callback, params string[] options)
        {
            string result = "";
             Device.BeginInvokeOnMainThread(async () =>
             {
                 result = await Application.Current.MainPage.DisplayActionSheet(title,cancel,null,options );
                 callback.Invoke(result);
             });
        }
        
        public static string ToDateString(this DateTime date)
        {
            // Uses the invariant culture and a 24-hour clock down to minutes, with no seconds or
            // offset, so the text is the same on every device.
            return date.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture);
        }
    }
}
