/*
 * Builds two Polly async policies and exposes them as settable properties for callers to apply or
 * replace: a retry policy and a circuit breaker for server-down errors.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Polly;

namespace Ixrolia.Helper
{
    public class PolicyManager : IPolicyManager
    {
        public AsyncPolicy RetryPolicy { get; set; }

        /// <summary>
        /// Opens on the first HttpRequestException whose message contains 502, 503 or 504, or on a
        /// connect-failure WebException, then rejects calls for 60 seconds.
        /// </summary>
        public AsyncPolicy ServerDownCircuitBreakerPolicy { get; set; }

        // Bad Gateway - Service Unavailable - Gateway timeout
        private readonly string[] circuitHttpStatuses = { "502", "503", "504" };

        public PolicyManager()
        {
            // Retries up to three times after waiting 1.7^attempt seconds (1.7, 2.89, about 4.91).
            // Exceptions whose message contains 401 and open-breaker rejections are not retried.
            RetryPolicy = Policy.Handle<Exception>
            (c =>
                !c.Message.Contains("401") && !(c is Polly.CircuitBreaker.BrokenCircuitException)
            ).WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(Math.Pow(1.7, retryAttempt))
            , (exception, retryCount, context) => {});

            // Https Error and WebException
            ServerDownCircuitBreakerPolicy = Policy
                .Handle<HttpRequestException>(r => r.Message != null && circuitHttpStatuses.Any(status => r.Message.Contains(status)))
                .Or<WebException>(c => c.Status == WebExceptionStatus.ConnectFailure)
                .CircuitBreakerAsync(1, TimeSpan.FromSeconds(60), 
                    (exception, count) =>
                        {
                            Console.WriteLine("LogoutTestLog: PolicyManager-ServerDownCircuitBreakerPolicy");
                        },
                    () => { });
        }
    }
}
