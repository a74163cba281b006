// Stand-in for Akavache's IBlobCache and ISecureBlobCache: the members the app calls.
using System;
using System.Collections.Generic;
using System.Reactive;

namespace Akavache
{
    /// <summary>
    /// A key-to-bytes store. Every observable does its work when subscribed and completes before
    /// Subscribe returns, so Wait() or await never needs another thread.
    /// </summary>
    public interface IBlobCache : IDisposable
    {
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

        /// <summary>
        /// Errors with KeyNotFoundException when the key is missing or expired.
        /// </summary>
        IObservable<byte[]> Get(string key);

        IObservable<IEnumerable<string>> GetAllKeys();

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();
    }

    public interface ISecureBlobCache : IBlobCache
    {
    }
}
