using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.DeveloperOptions;
using Ixrolia.Modules.Unavailable;
using Ixrolia.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Core.Service
{
    /// <summary>
    /// Sends one request to the API of its ApiType with the app's and the session's headers and
    /// reads the answer into a ServiceResult. A refused token is refreshed once (refresh_token
    /// grant) and the request sent again; maintenance shows ServiceUnavailablePage. Server errors
    /// (5xx) and lost connections are thrown, so the policies can retry them or open the circuit;
    /// other failures come back with the server's message.
    /// </summary>
    public class ApiRequestHelper<T>
    {
        // The platform's own HTTP stack when it gives one.
        private static readonly HttpClient Client = DependencyService.Get<IHttpMessageHandlerService>()?.GetNativeHttpMessageHandler() is HttpMessageHandler handler
            ? new HttpClient(handler)
            : new HttpClient();
        private static readonly SemaphoreSlim RefreshGate = new SemaphoreSlim(1, 1);

        public ApiType ApiType { get; set; } = ApiType.Mobile;

        /// <summary>
        /// Headers of this request only, e.g. a verification code.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Headers { get; } = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Off for the token requests themselves.
        /// </summary>
        public bool RefreshTokenOnUnauthorized { get; set; } = true;

        public virtual async Task<ServiceResult<T>> SendAsync(HttpMethod method, string relativeUrl, object body = null, params ApiParameter[] query)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                throw new InternetNotFoundException();

            var accessToken = LoginProvider.GetAccessToken();
            var (statusCode, content) = await Send(method, relativeUrl, body, query);

            if (statusCode == HttpStatusCode.Unauthorized && RefreshTokenOnUnauthorized && accessToken != null)
            {
                if (!await RefreshToken(accessToken))
                {
                    // The session can't be renewed: the user signs in again. SetToMainPage queues the swap
                    // itself, ahead of what the caller does with the failure (a startup's error page).
                    await LoginProvider.Logout(true);
                    NavigationManager.SetToMainPage(new Modules.Login.LoginPage());
                    return new ServiceResult<T> { Success = false, Message = ReadMessage(content, statusCode) };
                }

                (statusCode, content) = await Send(method, relativeUrl, body, query);
            }

            if ((int)statusCode >= 200 && (int)statusCode < 300)
                return new ServiceResult<T> { Success = true, Data = Read(content) };

            if (statusCode == HttpStatusCode.ServiceUnavailable && ReadMaintenance(content) is MaintenanceResponseDto maintenance)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => NavigationManager.SetToMainPage(new ServiceUnavailablePage(ApiType, maintenance.ApplicationType)));
                return new ServiceResult<T> { Success = false, Message = AppResources.MaintenanceContinues };
            }

            if ((int)statusCode >= 500)
                throw new HttpRequestException($"{(int)statusCode} {statusCode}");

            return new ServiceResult<T> { Success = false, Message = ReadMessage(content, statusCode) };
        }

        private async Task<(HttpStatusCode, string)> Send(HttpMethod method, string relativeUrl, object body, ApiParameter[] query)
        {
            using (var request = new HttpRequestMessage(method, BuildUrl(relativeUrl, query)))
            {
                AddHeaders(request);

                // A photo post goes as a multipart form; a body that is already content goes as it is.
                if (body is IImagePost imagePost)
                    request.Content = imagePost.ToMultipartFormDataContent();
                else if (body != null)
                    request.Content = body as HttpContent ?? new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                HttpResponseMessage response;
                var startedAt = DateTime.Now;
                try
                {
                    response = await Client.SendAsync(request);
                }
                catch (HttpRequestException)
                {
                    // No answer at all: the server can't be reached.
                    throw new InternetNotFoundException();
                }

                using (response)
                {
                    var content = response.Content == null ? null : await response.Content.ReadAsStringAsync();
                    PerformanceProfiler.LogRequest(request, response.StatusCode, content, DateTime.Now - startedAt);
                    return (response.StatusCode, content);
                }
            }
        }

        /// <summary>
        /// One refresh at a time: a request that was refused with a token another request has
        /// already replaced just tries again.
        /// </summary>
        private static async Task<bool> RefreshToken(string refusedAccessToken)
        {
            await RefreshGate.WaitAsync();
            try
            {
                if (LoginProvider.GetAccessToken() != refusedAccessToken)
                    return LoginProvider.IsLoggedIn();

                var refreshToken = LoginProvider.GetRefreshToken();
                if (string.IsNullOrEmpty(refreshToken))
                    return false;

                var result = await new AccountRequestHelper<AuthenticationResponseDto> { RefreshTokenOnUnauthorized = false }
                    .SendAsync(HttpMethod.Post, "token", new AuthenticationRequestDto { GrantType = "refresh_token", RefreshToken = refreshToken });

                if (!result.Success || string.IsNullOrEmpty(result.Data?.AccessToken))
                    return false;

                await LoginProvider.SetToken(result.Data);
                return true;
            }
            finally
            {
                RefreshGate.Release();
            }
        }

        protected virtual void AddHeaders(HttpRequestMessage request)
        {
            request.Headers.TryAddWithoutValidation(HeaderKeys.ApplicationName, App.ResourceManager?.GetApplicationName());
            request.Headers.TryAddWithoutValidation(HeaderKeys.ApplicationVersion, App.ResourceManager?.GetApplicationVersion());
            request.Headers.TryAddWithoutValidation(HeaderKeys.Platform, Xamarin.Forms.Device.RuntimePlatform);
            request.Headers.TryAddWithoutValidation(HeaderKeys.DeviceInfo, DependencyService.Get<IDeviceService>()?.GetDeviceId());
            request.Headers.TryAddWithoutValidation(HeaderKeys.Language, LanguageProvider.GetCurrentCultureCode());

            foreach (var header in Headers)
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);

            if (LoginProvider.IsLoggedIn())
                request.Headers.Authorization = new AuthenticationHeaderValue(LoginProvider.GetTokenType(), LoginProvider.GetAccessToken());

            if (LoginProvider.GetCurrentSite() is SiteItem site)
            {
                request.Headers.TryAddWithoutValidation(HeaderKeys.SiteId, site.SiteId.ToString());
                request.Headers.TryAddWithoutValidation(HeaderKeys.ProfileId, site.ProfileId.ToString());
                request.Headers.TryAddWithoutValidation(HeaderKeys.ApplicationType, ((int)site.Application).ToString());
            }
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

        private static MaintenanceResponseDto ReadMaintenance(string content)
        {
            try
            {
                return JToken.Parse(content ?? string.Empty) is JObject json && json.Property(nameof(MaintenanceResponseDto.ApplicationType), StringComparison.OrdinalIgnoreCase) != null
                    ? json.ToObject<MaintenanceResponseDto>()
                    : null;
            }
            catch (JsonException)
            {
                return null;
            }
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
