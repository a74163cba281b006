// Stand-in for Akavache.Sqlite3.SQLitePersistentBlobCache: one table of key, bytes and expiry in a SQLite file, through sqlite-net.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using SQLite;

namespace Akavache.Sqlite3
{
    /// <summary>
    /// Akavache hands each operation to a background queue and reports on another thread. Here the
    /// work runs on the thread that subscribes, so a caller written for Akavache gets its result or
    /// error synchronously.
    /// </summary>
    public class SQLitePersistentBlobCache : IBlobCache
    {
        readonly object gate = new object();
        SQLiteConnection connection;

        public SQLitePersistentBlobCache(string databaseFile)
        {
            connection = new SQLiteConnection(databaseFile, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            connection.CreateTable<CacheElement>();
        }

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null) =>
            Run(c =>
            {
                c.InsertOrReplace(new CacheElement { Key = Checked(key), Value = data ?? new byte[0], Expiration = absoluteExpiration?.UtcTicks });
                return Unit.Default;
            });

        public IObservable<byte[]> Get(string key) =>
            Run(c =>
            {
                var element = c.Find<CacheElement>(Checked(key));
                if (element != null && element.IsExpired)
                {
                    c.Delete<CacheElement>(key);
                    element = null;
                }
                return element?.Value ?? throw new KeyNotFoundException($"The given key '{key}' was not present in the cache.");
            });

        public IObservable<IEnumerable<string>> GetAllKeys() =>
            Run(c => (IEnumerable<string>)c.Table<CacheElement>().ToList().Where(e => !e.IsExpired).Select(e => e.Key).ToList());

        public IObservable<Unit> Invalidate(string key) =>
            Run(c =>
            {
                c.Delete<CacheElement>(Checked(key));
                return Unit.Default;
            });

        public IObservable<Unit> InvalidateAll() =>
            Run(c =>
            {
                c.DeleteAll<CacheElement>();
                return Unit.Default;
            });

        public void Dispose()
        {
            lock (gate)
            {
                connection?.Dispose();
                connection = null;
            }
        }

        /// <summary>
        /// Does the work when subscribed, under the lock, and completes before Subscribe returns.
        /// </summary>
        IObservable<T> Run<T>(Func<SQLiteConnection, T> work) =>
            Observable.Create<T>(observer =>
            {
                T result;
                try
                {
                    lock (gate)
                        result = work(connection ?? throw new ObjectDisposedException(GetType().Name));
                }
                catch (Exception e)
                {
                    observer.OnError(e);
                    return Disposable.Empty;
                }
                observer.OnNext(result);
                observer.OnCompleted();
                return Disposable.Empty;
            });

        static string Checked(string key) => key ?? throw new ArgumentNullException(nameof(key));

        [Table("CacheElement")]
        class CacheElement
        {
            [PrimaryKey]
            public string Key { get; set; }
            public byte[] Value { get; set; }
            /// <summary>
            /// UTC ticks; null never expires.
            /// </summary>
            public long? Expiration { get; set; }

            [Ignore]
            public bool IsExpired => Expiration.HasValue && Expiration.Value <= DateTime.UtcNow.Ticks;
        }
    }
}
