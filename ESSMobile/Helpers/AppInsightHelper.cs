/*
 * Sends errors, logins and request/result pairs to App Center. Each entry is tagged with a GUID,
 * the client URL when one is set, and a local timestamp. Error logging walks the whole
 * inner-exception chain and swallows its own failures. The login and request loggers have no such
 * guard.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace ESSMobile.Helpers
{
    public static class AppInsightHelper
    {

        /// <summary>
        /// Logs the outer exception and then each inner exception in turn, all under one new GUID.
        /// This lets every level share the same exceptionGuid property. It always returns false.
        /// </summary>
        public static Boolean HandleError(Exception exception, String customMessage)
        {
            String guid = Guid.NewGuid().ToString();
            LogException(exception, guid, customMessage);
            Exception ex = null;
            ex = exception.InnerException;
            while(ex != null)
            {
                LogException(ex, guid, customMessage);
                ex = ex.InnerException;
            }

            return false;
        }

        public static Boolean HandleError(Exception exception)
        {
            return AppInsightHelper.HandleError(exception, string.Empty);
        }

        public static void LogException(Exception exception, string guid, string customMessage)
        {
            LogException(exception, guid, customMessage, true);
        }

        /// <summary>
        /// When isCrash is true, the exception is also recorded with Crashes.TrackError. An
        /// analytics event is sent in every case.
        /// </summary>
        public static void LogException(Exception exception, string guid, string customMessage, bool isCrash)
        {
            // Any failure while building or sending the entry is caught below and dropped, so
            // logging never throws back to the caller.
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();

                if (!String.IsNullOrWhiteSpace(App.Singleton.URL))
                {
                    dic.Add("ClientURL", App.Singleton.URL);
                }

                dic.Add("error", exception.ToString());
                // Local time in the pattern year-month-day, then hours:minutes:seconds in 24-hour
                // form.
                dic.Add("DateTime", DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
                dic.Add("stackTrace", exception.StackTrace ?? "Exception StackTrace Not Found");
                dic.Add("message", exception.Message ?? "Exception Message Not Found");
                dic.Add("customMessage", customMessage ?? "Message Not Found");
                dic.Add("exceptionGuid", guid);

                // This runs after the dictionary is filled. The customMessage property therefore
                // keeps the original value, while a blank message falls back to the exception
                // message only as the event name.
                if (String.IsNullOrWhiteSpace(customMessage))
                {
                    customMessage = exception.Message;
                }
                if (isCrash)
                {
                    Crashes.TrackError(exception, dic);
                }
                Analytics.TrackEvent(customMessage, dic);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Has no try/catch, so an error from App.Singleton or from Analytics reaches the caller.
        /// </summary>
        public static void TrackLogin(string guid, string customMessage, string userID)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("exceptionGuid", guid);

            if (!String.IsNullOrWhiteSpace(App.Singleton.URL))
            {
                dic.Add("ClientURL", App.Singleton.URL);
            }
            dic.Add("DateTime", DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
            dic.Add("UserID", userID);
            Analytics.TrackEvent(customMessage, dic);
        }

        /// <summary>
        /// Request and result are sent as given under the caller's GUID. As with TrackLogin,
        /// nothing is caught here.
        /// </summary>
        public static void LogJsonRequestMessage(string guid, string customMessage, string request, string result)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("exceptionGuid", guid);

            if (!String.IsNullOrWhiteSpace(App.Singleton.URL))
            {
                dic.Add("ClientURL", App.Singleton.URL);
            }
            dic.Add("DateTime", DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
            dic.Add("Request", request);
            dic.Add("Result", result);
            Analytics.TrackEvent(customMessage, dic);
        }
    }
}
