/*
 * Exposes two settable Polly async policies, one for retries and one circuit breaker.
 */
using Polly;

namespace Ixrolia.Helper
{
    public interface IPolicyManager
    {
        AsyncPolicy RetryPolicy { get; set; }

        AsyncPolicy ServerDownCircuitBreakerPolicy { get; set; }
    }
}
