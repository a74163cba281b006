/*
 * Holds an error report for JSON serialization with Newtonsoft.Json. The raw exceptions, posted
 * object and HTTP response are excluded from output by JsonIgnore. Computed string properties
 * serialize them instead, with reference loops ignored so object graphs that point back to
 * themselves do not throw. ExceptionsText and PostedData are capped at 4000 characters, while
 * HttpResult is not.
 */
using Newtonsoft.Json;

using Ixrolia.Helper;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace Ixrolia.Modules.ErrorLog
{
    public class CustomDeviceInfo
    {
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string VersionString { get; set; }
        public string Platform { get; set; }
    }
    public class ErrorLogDto
    {
        [JsonIgnore]
        public List<Exception> Exceptions { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Declared as object but always yields a string, and an empty one when Exceptions is null.
        /// </summary>
        public object ExceptionsText
        {
            get
            {
                var result = Exceptions != null ? JsonConvert.SerializeObject(Exceptions, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }) : string.Empty;
                // Lengths of 4000 or more keep only the first 4000 characters, so a 5000-character
                // JSON text becomes its first 4000 characters and may no longer parse as JSON.
                return result.Length >= 4000 ? result.Substring(0, 4000) : result;
            }
        }
        [JsonIgnore]
        public object PostObject { get; set; }
        public string PostedData
        {
            get
            {
                var result = PostObject != null ? JsonConvert.SerializeObject(PostObject, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }) : string.Empty;
                return result.Length >= 4000 ? result.Substring(0, 4000) : result;
            }
        }
        [JsonIgnore]
        public string HttpResultString { get; set; }
        [JsonIgnore]
        public HttpResponseMessage HttpResponse { get; set; }
        /// <summary>
        /// Combines the raw result string and the serialized response message under text labels,
        /// putting placeholder text where either is null.
        /// </summary>
        public string HttpResult
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("HttpResultString :");
                sb.Append(Environment.NewLine);
                sb.Append(HttpResultString ?? "HttpResultString is null.");
                sb.Append("HttpResponse :");
                sb.Append(HttpResponse != null ? JsonConvert.SerializeObject(HttpResponse, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }) : "HttpResponse is null");
                return sb.ToString();
            }
        }
        public string HttpMethod { get; set; }
        public string MobileTrackingCode { get; set; }
        public bool IsApiRequestError { get; set; }
        public CustomDeviceInfo DeviceInfo { get; set; }
    }
}
