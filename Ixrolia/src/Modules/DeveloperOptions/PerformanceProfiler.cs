/*
 * Keeps an in-memory log of API calls for the request log page, and a switch for it that can
 * change at run time. The start and stop methods set a static flag and also store it in
 * Preferences under CacheKeys.IsRequestLoggingEnabled. LogRequest takes a request, its status, the
 * response text and the duration. While the flag is on, it builds a RequestLogDto with a
 * ready-made curl command and inserts it at the front of RequestLogs. RequestLogs is the same
 * collection RequestLogPage binds to, so every change to it is posted to the main thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using Ixrolia.Helper;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Modules.DeveloperOptions
{
    /// <summary>
    /// Request logging of the developer options: while it is on, every API call is kept (newest
    /// first) for the request log. The switch is remembered on the device.
    /// </summary>
    public static class PerformanceProfiler
    {
        public static bool IsRequestLoggingEnabled { get; private set; }

        public static ObservableCollection<RequestLogDto> RequestLogs { get; } = new ObservableCollection<RequestLogDto>();

        public static void StartRequestLogging()
        {
            IsRequestLoggingEnabled = true;
            Preferences.Set(CacheKeys.IsRequestLoggingEnabled, true);
        }

        public static void StopRequestLogging()
        {
            IsRequestLoggingEnabled = false;
            Preferences.Set(CacheKeys.IsRequestLoggingEnabled, false);
            // Clearing goes through the main thread like the inserts, because the page's layout is
            // bound to this collection; the flag is already false, so LogRequest adds nothing new.
            Device.BeginInvokeOnMainThread(RequestLogs.Clear);
        }

        public static void LogRequest(HttpRequestMessage request, HttpStatusCode statusCode, string response, TimeSpan duration)
        {
            if (!IsRequestLoggingEnabled)
                return;

            // Only a StringContent body is read, synchronously, for the curl's -d part; any other
            // content type, or none, leaves body null and the curl without data.
            var body = request.Content is StringContent content ? content.ReadAsStringAsync().Result : null;
            // The curl is built as, e.g. for a GET with one header Accept holding a and b: curl -X
            // GET '<url>' -H 'Accept: a,b'; a body adds a JSON Content-Type header and -d with the
            // body text.
            var log = new RequestLogDto
            {
                Method = request.Method.Method,
                Url = request.RequestUri.ToString(),
                StatusCode = (int)statusCode,
                Duration = duration,
                Response = response,
                Curl = $"curl -X {request.Method.Method} '{request.RequestUri}'"
                       + string.Concat(request.Headers.Select(x => $" -H '{x.Key}: {string.Join(",", x.Value)}'"))
                       + (body == null ? string.Empty : $" -H 'Content-Type: application/json' -d '{body}'")
            };
            // Index 0 keeps the newest entry at the top of the bound list.
            Device.BeginInvokeOnMainThread(() => RequestLogs.Insert(0, log));
        }
    }

    public class RequestLogDto
    {
        public string Method { get; set; }
        public string Url { get; set; }
        public int StatusCode { get; set; }
        public TimeSpan Duration { get; set; }
        public string Response { get; set; }
        public string Curl { get; set; }

        /// <summary>
        /// E.g. a POST answered 200 after 1234.5 ms reads "POST 200 1234 ms": the int cast drops
        /// the fraction.
        /// </summary>
        public string Title => $"{Method} {StatusCode} {(int)Duration.TotalMilliseconds} ms";
    }
}
