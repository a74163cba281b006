// Stand-in for Akavache's JsonSerializationMixin: objects stored as Newtonsoft JSON blobs.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache cache, string key, T value, DateTimeOffset? absoluteExpiration = null) =>
            Observable.Defer(() => cache.Insert(key, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), absoluteExpiration));

        /// <summary>
        /// Errors with KeyNotFoundException when the key is missing or expired.
        /// </summary>
        public static IObservable<T> GetObject<T>(this IBlobCache cache, string key) =>
            cache.Get(key).Select(data => JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data)));

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache cache, string key) => cache.Invalidate(key);
    }
}
