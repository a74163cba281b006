/*
 * Account request helper whose only difference is that its constructor sets ApiType to Messaging.
 */
using System.Reactive.Linq;
using Akavache;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Ixrolia.Helper
{
    public class MessagingRequestHelper<TReturnType> : AccountRequestHelper<TReturnType>
    {
        public MessagingRequestHelper()
        {
            ApiType = ApiType.Messaging;
        }
    }
}
