/*
 * Forwards calls to the remote Foundation service. Nearly every method packs its arguments into an
 * anonymous object and serializes it to JSON, then passes it with an operation name to
 * ServiceManager.PostAsync, which returns the result already converted to the declared type. Most
 * calls send the caller's Session, while the login-time calls send a culture, credentials or a
 * token instead. GetVersion calls ServiceManager.Client directly so it can use its own
 * cancellation token. GetPrivacyPolicyLink uses a separate HttpClient against a different host.
 * HttpRequestExtensions keeps a per-request timeout in the request's property bag.
 */
using ESS.Service.Classes;
using Newtonsoft.Json;
using DORLALIA.Services.Foundation.Base;
using DORLALIA.Services.Foundation.Base.Currency;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Fenbero.services.Classes;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Holds no state between calls; its only shared member is the constant key used by
    /// GetPrivacyPolicyLink.
    /// </summary>
    public static class FoundationManagerProxy
    {
        //Used for a quick response to get the privacy policy link
        private const string CLIENTAPIKEY = "YOUR_SUBSCRIPTION_KEY";

        public static async Task<List<Zone>> GetZonesByStoreID(Session session, int storeID)
        {
            // The property names of the anonymous object become the JSON keys, so renaming a
            // parameter here changes what is sent. For example, storeID 12 produces a body like
            // {"session":{...},"storeID":12}.
            var msg = JsonConvert.SerializeObject(new { session = session, storeID = storeID });
            return await ServiceManager.PostAsync<List<Zone>>(Service.Foundation, "GetZonesByStoreID", msg);
        }

        public static async Task<List<FiscalWeek>> GetFiscalWeeksWithData(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<FiscalWeek>>(Service.Foundation, "GetFiscalWeeksWithData", msg);
        }

        public static async Task<List<FiscalWeek>> GetFiscalWeeksForScheduler(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<FiscalWeek>>(Service.Foundation, "GetFiscalWeeksForScheduler", msg);
        }

        /// <summary>
        /// Needs no session, so it can run before login with only a culture string.
        /// </summary>
        public static async Task<LoginLanguageStrings> GetLoginLanguageStrings(string culture)
        {
            var msg = JsonConvert.SerializeObject(new { culture = culture });
            return await ServiceManager.PostAsync<LoginLanguageStrings>(Service.Foundation, "GetLoginLanguageStrings", msg);
        }

        public static async Task<LanguageStrings> GetLanguageStrings(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<LanguageStrings>(Service.Foundation, "GetLanguageStrings", msg);
        }

        /// <summary>
        /// Sends no session; the username, password and culture go as plain fields of the JSON
        /// body.
        /// </summary>
        public static async Task<EmployeeInfo> Login(string username, string password, string culture)
        {
            var msg = JsonConvert.SerializeObject(new { username = username, password = password, culture = culture});
            return await ServiceManager.PostAsync<EmployeeInfo>(Service.Foundation, "Login", msg);
        }

        public static async Task<SystemOptions> GetSystemOptions(Session session) 
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<SystemOptions>(Service.Foundation, "GetSystemOptions", msg);
        }

        public static async Task<bool> GetESSOrSoftClock(Session session)
        {
            return await ServiceManager.PostAsync<bool>(Service.Foundation, "GetESSOrSoftClock");
        }

        public static async Task<List<Activity>> GetAllActivities(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<Activity>>(Service.Foundation, "GetAllActivities", msg);
        }

        public static async Task<List<EmployeeStatus>> GetEmployeeStatusTypes(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<EmployeeStatus>>(Service.Foundation, "GetEmployeeStatusTypes", msg);
        }

        internal static async Task<List<BorrowedStoreInfo>> GetEmployeeBorrowedStores(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<BorrowedStoreInfo>>(Service.Foundation, "GetEmployeeBorrowedStores", msg);
        }

        internal static async Task<int> SaveEmployeeProfile(Session session, int fileID, string imageBase64, string fileName)
        {
            // The image travels as a base64 string inside the JSON body, so the request is about a
            // third larger than the raw image bytes.
            var msg = JsonConvert.SerializeObject(new { session = session, fileID = fileID, imageBase64 = imageBase64, fileName = fileName });
            return await ServiceManager.PostAsync<int>(Service.Foundation, "SaveEmployeeProfile", msg);
        }

        internal static async Task<EmployeePicture> GetEmployeeProfilePicture(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<EmployeePicture>(Service.Foundation, "GetEmployeeProfilePicture", msg);
        }

        public static async Task<List<HoursBankField>> GetHoursBankFields(Session session, string culture)
        {
            // The culture is sent alongside the session rather than taken from it.
            var msg = JsonConvert.SerializeObject(new { session = session, culture = culture });
            return await ServiceManager.PostAsync<List<HoursBankField>>(Service.Foundation, "GetHoursBankFields", msg);
        }

        public static async Task<List<Currency>> GetCurrencies(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<Currency>>(Service.Foundation, "GetCurrencies", msg);
        }

        public static async Task<List<KPI>> GetKPIs(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<KPI>>(Service.Foundation, "GetKPIs", msg);
        }

        /// <summary>
        /// Fetches the service version outside the ServiceManager.PostAsync helper so it can attach
        /// a cancellation token. Any exception from the post, the status check or the parse reaches
        /// the caller.
        /// </summary>
        internal static async Task<float> GetVersion()
        {
            var cts = new System.Threading.CancellationTokenSource();
            // If the post has not finished within 5000 ms, the token cancels it and the awaited
            // call throws a cancellation exception.
            cts.CancelAfter(5000);

            var response = await ServiceManager.Client.PostAsync(ServiceManager.GetURL(Service.Foundation, "GetVersion"), new StringContent("" ?? "", Encoding.UTF8, "application/json"), cts.Token);//Timeout 5 seconds.
            // A non-success status throws HttpRequestException here, before the body is read.
            response.EnsureSuccessStatusCode();

            string result = await response.Content.ReadAsStringAsync();
            // The body must be a bare JSON number; for example, a body of 2.5 yields 2.5f.
            return JsonConvert.DeserializeObject<float>(result);
        }

        public static async Task<List<LocationType>> GetLocationTypes(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<List<LocationType>>(Service.Foundation, "GetLocationTypes", msg);
        }

        public static async Task<LoginSystemOptions> GetLoginSystemOptions()
        {
            // Uses the overload with no message, so no session or arguments are sent.
            return await ServiceManager.PostAsync<LoginSystemOptions>(Service.Foundation, "GetLoginSystemOptions");
        }

        public static async Task<EmployeeInfo> GetThirdPartyUser(string url, string token, string culture)
        {
            // Builds the same message as GetOktaEmployee but without loginModeID, and posts to a
            // different operation.
            var msg = JsonConvert.SerializeObject(new { url = url, token = token, culture = culture});
            return await ServiceManager.PostAsync<EmployeeInfo>(Service.Foundation, "GetThirdPartyUser", msg);
        }

        public static async Task<string> GetFile(Session session, string fileID, string fileName)
        {
            // fileID is a string here, unlike the int fileID taken by SaveEmployeeProfile.
            var msg = JsonConvert.SerializeObject(new { session = session, fileID = fileID, fileName = fileName });
            return await ServiceManager.PostAsync<string>(Service.Foundation, "GetFile", msg);
        }

        public static async Task<EmployeeInfo> GetOktaEmployee(string url, string token, string culture)
        {
            // The LoginMode value is cast so that its integer value is sent as loginModeID.
            var msg = JsonConvert.SerializeObject(new { loginModeID = (int)LoginMode.OKTA, url = url, token = token, culture = culture });
            return await ServiceManager.PostAsync<EmployeeInfo>(Service.Foundation, "GetOktaEmployee", msg);
        }

        /// <summary>
        /// Reads the privacy policy link from a separate settings endpoint, not the Foundation
        /// service. The caller gets null when the request fails with HttpRequestException.
        /// </summary>
        public static async Task<string> GetPrivacyPolicyLink()
        {
            // The client is created for this call only and disposed when the using block ends.
            using (var client = new HttpClient())
            {
                // Every request from this client carries the subscription key header.
                client.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", CLIENTAPIKEY);
                // A request that runs past 3 seconds is cancelled and throws
                // TaskCanceledException, which the catch below does not handle.
                client.Timeout = TimeSpan.FromSeconds(3);
                try
                {
                    var response = await client.GetAsync("https://clientsettings.example/clientsettings/api/Settings/GetPrivacyPolicy");
                    response.EnsureSuccessStatusCode();
                    // The raw body string is returned as it is, without JSON deserialization,
                    // unlike the ServiceManager calls.
                    return await response.Content.ReadAsStringAsync();
                }
                catch (HttpRequestException)
                {
                    // Covers both connection failures and non-success status codes raised by
                    // EnsureSuccessStatusCode.
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Attaches an optional timeout to an HttpRequestMessage through its Properties dictionary,
    /// under a single shared key.
    /// </summary>
    public static class HttpRequestExtensions
    {
        /// <summary>
        /// SetTimeout and GetTimeout must use this same key, or values written by one cannot be
        /// read by the other.
        /// </summary>
        static string TimeoutPropertyKey = "RequestTimeout";

        public static void SetTimeout(this HttpRequestMessage request, TimeSpan? timeout)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // Storing null keeps the key present, but GetTimeout still returns null because null
            // is not a TimeSpan.
            request.Properties[TimeoutPropertyKey] = timeout;
        }

        public static TimeSpan? GetTimeout(this HttpRequestMessage request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // A value of any other type under the key also gives null, as does a missing key.
            if (request.Properties.TryGetValue(TimeoutPropertyKey, out var value)
                && value is TimeSpan time)
                return time;

            return null;
        }
    }


}
