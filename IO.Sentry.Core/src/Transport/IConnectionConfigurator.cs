/*
 * Single hook that receives a java.net.HttpURLConnection and returns nothing, so any configuration
 * it applies has to be made by changing that connection object.
 */
namespace IO.Sentry.Core.Transport {
    [global::Android.Runtime.Register ("io/sentry/core/transport/IConnectionConfigurator", "", "IO.Sentry.Core.Transport.IConnectionConfiguratorInvoker")]
    public interface IConnectionConfigurator : global::Android.Runtime.IJavaObject {
        [global::Android.Runtime.Register ("configure", "(Ljava/net/HttpURLConnection;)V", "GetConfigure_Ljava_net_HttpURLConnection_Handler:IO.Sentry.Core.Transport.IConnectionConfiguratorInvoker, Sentry.Xamarin.Android")]
        void Configure (Java.Net.HttpURLConnection? p0);

    }
}
