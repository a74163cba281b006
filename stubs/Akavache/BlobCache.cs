// Stand-in for Akavache's BlobCache: the app's three caches, each a SQLite file in the device's folder.
using System;
using System.IO;
using Akavache.Sqlite3;

namespace Akavache
{
    public static class BlobCache
    {
        static readonly object gate = new object();
        static IBlobCache localMachine;
        static IBlobCache userAccount;
        static ISecureBlobCache secure;

        /// <summary>
        /// Names the caches' folder; set it before the first cache is used.
        /// </summary>
        public static string ApplicationName { get; set; } = "Ixrolia";

        public static IBlobCache LocalMachine
        {
            get { lock (gate) return localMachine ?? (localMachine = new SQLitePersistentBlobCache(DatabaseFile("blobs.db"))); }
            set { lock (gate) localMachine = value; }
        }

        public static IBlobCache UserAccount
        {
            get { lock (gate) return userAccount ?? (userAccount = new SQLitePersistentBlobCache(DatabaseFile("userblobs.db"))); }
            set { lock (gate) userAccount = value; }
        }

        public static ISecureBlobCache Secure
        {
            get { lock (gate) return secure ?? (secure = new SQLiteEncryptedBlobCache(DatabaseFile("secret.db"))); }
            set { lock (gate) secure = value; }
        }

        /// <summary>
        /// The device's folder is IXROLIA_DEVICE_DIR, else ixrolia-device in the temp folder.
        /// </summary>
        static string DatabaseFile(string name)
        {
            var deviceDir = Environment.GetEnvironmentVariable("IXROLIA_DEVICE_DIR");
            if (string.IsNullOrEmpty(deviceDir))
                deviceDir = Path.Combine(Path.GetTempPath(), "ixrolia-device");
            var folder = Path.Combine(deviceDir, ApplicationName);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }
    }
}
