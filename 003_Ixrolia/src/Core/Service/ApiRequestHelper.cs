using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Ixrolia.Core.Service
{
    /// <summary>
    /// Sends one request to the API of its ApiType with the app's headers and reads the answer into
    /// a ServiceResult. Server errors (5xx) and lost connections are thrown, so the policies can
    /// retry them or open the circuit; other failures come back with the server's message.
    /// </summary>
    public class ApiRequestHelper<T>
    {
        private static readonly HttpClient Client = new HttpClient();

        public ApiType ApiType { get; set; } = ApiType.Mobile;

        public virtual async Task<ServiceResult<T>> SendAsync(HttpMethod method, string relativeUrl, object body = null, params ApiParameter[] query)
        {
            using (var request = new HttpRequestMessage(method, BuildUrl(relativeUrl, query)))
            {
                AddHeaders(request);

                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                using (var response = await Client.SendAsync(request))
                {
                    var content = response.Content == null ? null : await response.Content.ReadAsStringAsync();

                    if (response.IsSuccessStatusCode)
                        return new ServiceResult<T> { Success = true, Data = Read(content) };

                    if ((int)response.StatusCode >= 500)
                        throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}");

                    return new ServiceResult<T> { Success = false, Message = ReadMessage(content, response.StatusCode) };
                }
            }
        }

        protected virtual void AddHeaders(HttpRequestMessage request)
        {
            request.Headers.TryAddWithoutValidation(HeaderKeys.ApplicationName, App.ResourceManager?.GetApplicationName());
            request.Headers.TryAddWithoutValidation(HeaderKeys.ApplicationVersion, App.ResourceManager?.GetApplicationVersion());
            request.Headers.TryAddWithoutValidation(HeaderKeys.Platform, Device.RuntimePlatform);
        }

        private string BuildUrl(string relativeUrl, ApiParameter[] query)
        {
            var url = EnvironmentManager.GetBaseUrl(ApiType) + relativeUrl.TrimStart('/');

            if (query == null || query.Length == 0)
                return url;

            var queryString = string.Join("&", query.Select(x => Uri.EscapeDataString(x.Name) + "=" + Uri.EscapeDataString(x.Value ?? string.Empty)));
            return url + (url.Contains("?") ? "&" : "?") + queryString;
        }

        private static T Read(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
                return default;

            // A plain text answer is taken as it is when a string is expected.
            if (typeof(T) == typeof(string) && !content.TrimStart().StartsWith("\""))
                return (T)(object)content;

            return JsonConvert.DeserializeObject<T>(content);
        }

        private static string ReadMessage(string content, HttpStatusCode statusCode)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<NotSuccessHttpResult>(content ?? string.Empty)?.Message;
                if (!string.IsNullOrEmpty(message))
                    return message;
            }
            catch (JsonException)
            {
            }

            return ((int)statusCode).ToString();
        }
    }
}
