/*
 * Supplies a new AndroidClientHandler on each call so HTTP traffic runs over the platform network
 * stack. The handler is returned as object, which callers must cast to a message handler.
 */
using Ixrolia.DependencyServices;

using Xamarin.Forms;
using AndroidClientHandler = Xamarin.Android.Net.AndroidClientHandler;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(NativeHttpHandler))]
namespace Ixrolia.Droid.DependencyServices
{
    public class NativeHttpHandler : IHttpMessageHandlerService
    {
        public object GetNativeHttpMessageHandler()
        {
            return new AndroidClientHandler();
        }
    }
}
