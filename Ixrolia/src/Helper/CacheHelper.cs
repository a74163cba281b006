/*
 * Wraps Akavache's two blob caches behind typed get, set and remove calls, and the secure flag
 * picks the store. Only a KeyNotFoundException on read is turned into a default; other errors
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;

namespace Ixrolia.Helper
{
    /// <summary>
    /// The app's cache on the device (Akavache): values by CacheKeys; secure ones (tokens) in the
    /// encrypted store. A missing key reads as the default.
    /// </summary>
    public static class CacheHelper
    {
        private static IBlobCache Cache(bool secure) => secure ? BlobCache.Secure : BlobCache.LocalMachine;

        public static async Task<T> GetAsync<T>(string key, bool secure = false)
        {
            try
            {
                return await Cache(secure).GetObject<T>(key);
            }
            catch (KeyNotFoundException)
            {
                // For a missing key, reference types give null and value types zero, and the
                // caller can't tell that from a stored default.
                return default;
            }
        }

        public static T Get<T>(string key, T defaultValue, bool secure = false)
        {
            try
            {
                // Blocks the calling thread until the observable answers; LoginProvider's
                // EnsureLoaded reads through this while holding its lock.
                return Cache(secure).GetObject<T>(key).Wait();
            }
            catch (KeyNotFoundException)
            {
                return defaultValue;
            }
        }

        public static async Task SetAsync<T>(string key, T value, bool secure = false)
        {
            await Cache(secure).InsertObject(key, value);
        }

        public static async Task RemoveAsync<T>(string key, bool secure = false)
        {
            await Cache(secure).InvalidateObject<T>(key);
        }
    }
}
