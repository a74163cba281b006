using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.IOC;
using Ixrolia.Entities;
using Ixrolia.Modules;
using Ixrolia.Modules.QrPass;
using Ixrolia.Utility;
using Polly;

namespace Ixrolia.Core.Service
{
    /// <summary>
    /// Builds one API call: its path, its request helper and the policies it runs under.
    /// </summary>
    public class ApiCallerBuilder<T>
    {
        private readonly string _relativeUrl;
        private readonly ApiRequestHelper<T> _requestHelper;
        private bool _useFallBackPolicy;
        private bool _useRetryPolicy;

        public ApiCallerBuilder(string relativeUrl, ApiRequestHelper<T> requestHelper)
        {
            _relativeUrl = relativeUrl;
            _requestHelper = requestHelper;
        }

        public ApiCallerBuilder(string endPoint) : this(endPoint, new ApiRequestHelper<T>())
        {
        }

        /// <summary>
        /// Any exception left at the end becomes a failed result instead of reaching the caller;
        /// a lost connection also shows InternetConnectionNotFoundPage, or OfflineQrPassPage.
        /// </summary>
        public ApiCallerBuilder<T> UseFallBackPolicy()
        {
            _useFallBackPolicy = true;
            return this;
        }

        /// <summary>
        /// Retries failed calls and stops calling a server that is down (IPolicyManager).
        /// </summary>
        public ApiCallerBuilder<T> UseRetryPolicy()
        {
            _useRetryPolicy = true;
            return this;
        }

        public Task<ServiceResult<T>> GetAsync(params ApiParameter[] query)
            => Execute(() => _requestHelper.SendAsync(HttpMethod.Get, _relativeUrl, null, query));

        public Task<ServiceResult<T>> PostAsync(object body = null)
            => Execute(() => _requestHelper.SendAsync(HttpMethod.Post, _relativeUrl, body));

        public Task<ServiceResult<T>> PutAsync(object body = null)
            => Execute(() => _requestHelper.SendAsync(HttpMethod.Put, _relativeUrl, body));

        public Task<ServiceResult<T>> DeleteAsync()
            => Execute(() => _requestHelper.SendAsync(HttpMethod.Delete, _relativeUrl));

        private Task<ServiceResult<T>> Execute(Func<Task<ServiceResult<T>>> call)
        {
            IAsyncPolicy<ServiceResult<T>> policy = Policy.NoOpAsync<ServiceResult<T>>();

            if (_useRetryPolicy)
            {
                var policyManager = AppContainer.Instance.Resolve<IPolicyManager>();
                policy = policyManager.RetryPolicy.WrapAsync(policyManager.ServerDownCircuitBreakerPolicy).AsAsyncPolicy<ServiceResult<T>>();
            }

            if (_useFallBackPolicy)
            {
                // Without a connection the app shows that it can't reach its server.
                policy = Policy<ServiceResult<T>>.Handle<Exception>()
                    .FallbackAsync(
                        (outcome, context, token) => Task.FromResult(new ServiceResult<T>
                        {
                            Success = false,
                            Message = outcome.Exception is InternetNotFoundException ? outcome.Exception.Message : AppResources.SomethingWentWrong
                        }),
                        async (outcome, context) =>
                        {
                            if (outcome.Exception is InternetNotFoundException)
                            {
                                // A signed-in user whose QR passes are kept for offline use is shown them instead.
                                var passes = LoginProvider.IsLoggedIn() ? await CacheHelper.GetAsync<List<SiteItem>>(CacheKeys.OfflineQrPassData) : null;
                                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => NavigationManager.SetToMainPage(passes?.Any() == true ? new OfflineQrPassPage() : new InternetConnectionNotFoundPage()));
                            }
                        })
                    .WrapAsync(policy);
            }

            return policy.ExecuteAsync(call);
        }
    }
}
