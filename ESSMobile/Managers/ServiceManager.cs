/*
 * All traffic uses one shared HttpClient. The PostAsync overloads go through Send, which posts the
 * body and turns the response into a string, null, or a thrown BadSessionException. PostAsync<T>
 * then deserialises that string or returns default(T). GetAsync and UploadVideoAsync use the same
 * client but turn every error into null or false, and FixServerURL only normalises addresses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ESSMobile.Classes;
using ESSMobile.Helpers;
using Newtonsoft.Json;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Sends the proxies' requests to the ESS server. An operation of a service is posted to
    /// "{URL}services/{Service}/{operation}" with its parameters as one JSON object; the reply is
    /// the JSON of the result. A refused session (HTTP 401) throws BadSessionException; any other
    /// failure is logged and gives the default value, which callers read as "server unreachable".
    /// </summary>
    public static class ServiceManager
    {
        private static HttpClient client;
        public static HttpClient Client
        {
            get
            {
                if (client == null)
                {
                    // Created on first use and shared afterwards. Its own Timeout is infinite, so
                    // it never ends a request itself; the requests below set their limits with
                    // SetTimeout instead.
                    client = new HttpClient(new TimeoutHandler { InnerHandler = new HttpClientHandler() }) { Timeout = Timeout.InfiniteTimeSpan };
                }

                return client;
            }
        }

        public static string GetURL(Service service, string method)
        {
            // Plain concatenation: App.Singleton.URL must end in "/", as FixServerURL makes it, or
            // "services" runs into the previous path segment.
            return App.Singleton.URL + "services/" + service + "/" + method;
        }

        public static async Task<T> PostAsync<T>(Service service, string method, params string[] args)
        {
            return await PostAsync<T>(service, method, null, args);
        }

        public static async Task<T> PostAsync<T>(Service service, string method, JsonConverter converter, params string[] args)
        {
            string result = await Send(service, method, args);

            // A failed call and an empty reply look alike here: null for reference types, and 0 or
            // false for value types.
            if (string.IsNullOrEmpty(result))
                return default(T);

            return converter == null ? JsonConvert.DeserializeObject<T>(result) : JsonConvert.DeserializeObject<T>(result, converter);
        }

        public static async Task PostAsync(Service service, string method, params string[] args)
        {
            // The reply is discarded. A 401 still throws from Send; other failures pass without
            // notice.
            await Send(service, method, args);
        }

        private static async Task<string> Send(Service service, string method, string[] args)
        {
            // Only the first argument is sent, as the whole JSON body; with none, the body is
            // empty.
            string body = args != null && args.Length > 0 ? args[0] : "";
            // One id per call ties its log entries and any BadSessionException together.
            string guid = Guid.NewGuid().ToString();
            HttpResponseMessage response;

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, GetURL(service, method))
                {
                    Content = new StringContent(body, Encoding.UTF8, "application/json")
                };
                // Constants.TimeOut counts minutes.
                request.SetTimeout(TimeSpan.FromMinutes(Constants.TimeOut));
                response = await Client.SendAsync(request);
            }
            catch (Exception ex)
            {
                // Any exception while sending, such as no network, is logged and becomes null
                // before any status is read.
                AppInsightHelper.LogException(ex, guid, service + "/" + method, false);
                return null;
            }

            // The body is read before the status checks so that both failure paths can log it.
            string result = await response.Content.ReadAsStringAsync();

            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                AppInsightHelper.LogJsonRequestMessage(guid, "Bad session: " + service + "/" + method, body, result);
                // This is the only failure that reaches the caller.
                throw new BadSessionException(result, guid);
            }

            if (!response.IsSuccessStatusCode)
            {
                // Logs the numeric status, e.g. "failed: 500", with the request and reply bodies.
                AppInsightHelper.LogJsonRequestMessage(guid, service + "/" + method + " failed: " + (int)response.StatusCode, body, result);
                return null;
            }

            return result;
        }

        /// <summary>
        /// Reads a file the server serves under its base URL, e.g. "services/image.aspx?...";
        /// null when it can't be read.
        /// </summary>
        public static async Task<byte[]> GetAsync(string relativeUrl, TimeSpan timeout = default(TimeSpan), params KeyValuePair<string, string>[] query)
        {
            try
            {
                // Anything starting with "http", in any case, is used as given. Anything else is
                // appended to the server base URL.
                string url = relativeUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? relativeUrl : App.Singleton.URL + relativeUrl;
                if (query != null && query.Length > 0)
                {
                    // "services/image.aspx?id=1" with query ("w", "100") becomes
                    // "services/image.aspx?id=1&w=100". Values are escaped and null becomes empty;
                    // keys are taken as written.
                    url += (url.Contains("?") ? "&" : "?") + string.Join("&", query.Select(q => q.Key + "=" + Uri.EscapeDataString(q.Value ?? "")));
                }

                var request = new HttpRequestMessage(HttpMethod.Get, url);
                // The default of zero means no per-request limit is set.
                if (timeout != default(TimeSpan))
                    request.SetTimeout(timeout);

                var response = await Client.SendAsync(request);
                // An error status gives null without logging; only exceptions are logged.
                if (!response.IsSuccessStatusCode)
                    return null;

                return await response.Content.ReadAsByteArrayAsync();
            }
            catch (Exception ex)
            {
                AppInsightHelper.HandleError(ex, relativeUrl);
                return null;
            }
        }

        /// <summary>
        /// Uploads a video to the media service; true when it was taken.
        /// </summary>
        public static async Task<bool> UploadVideoAsync(string url, string subscriptionKey, string token, Func<Stream> stream, string fileName, CancellationToken cancellationToken)
        {
            try
            {
                // Disposing the form content also disposes the stream content added to it.
                using (var content = new MultipartFormDataContent())
                {
                    // The stream factory is called inside the try, so an error opening the stream
                    // also gives false.
                    content.Add(new StreamContent(stream()), "file", fileName);

                    var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
                    request.Headers.Add("Ocp-Apim-Subscription-Key", subscriptionKey ?? "");
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    // No time limit applies, so only cancellationToken stops an upload, and a
                    // cancellation is caught below and gives false.
                    request.SetTimeout(Timeout.InfiniteTimeSpan);

                    var response = await Client.SendAsync(request, cancellationToken);
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                AppInsightHelper.HandleError(ex, "UploadVideoAsync");
                return false;
            }
        }

        /// <summary>
        /// A server URL without its ESS path gets it: "https://host/" becomes "https://host/ESS/".
        /// </summary>
        public static Task<string> FixServerURL(string url)
        {
            // Null, empty or blank input is returned untouched.
            if (string.IsNullOrWhiteSpace(url))
                return Task.FromResult(url);

            if (!url.EndsWith("/"))
                url += "/";

            if (!url.ToUpper().Contains("/ESS"))
                url += "ESS/";

            // Nothing here waits; the task is already complete.
            return Task.FromResult(url);
        }

        public static async Task FixServerURLs(List<InitServer> servers)
        {
            foreach (var server in servers)
            {
                // Each server's URL is replaced in place.
                server.URL = await FixServerURL(server.URL);
            }
        }
    }
}
