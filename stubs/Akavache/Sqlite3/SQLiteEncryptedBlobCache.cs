// Stand-in for Akavache.Sqlite3.SQLiteEncryptedBlobCache: it stores as its base does, unencrypted, in its own file.
namespace Akavache.Sqlite3
{
    public class SQLiteEncryptedBlobCache : SQLitePersistentBlobCache, ISecureBlobCache
    {
        public SQLiteEncryptedBlobCache(string databaseFile) : base(databaseFile)
        {
        }
    }
}
