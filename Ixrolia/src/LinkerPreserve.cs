/*
 * The static constructor refers to both Akavache SQLite blob cache types through typeof and
 * discards the resulting names.
 */
namespace Ixrolia
{
    public static class LinkerPreserve
    {
        //Akavache cache classes should be protected

        static LinkerPreserve()
        {
            var sqliteClassname = typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName;
            var sqliteClassname2 = typeof(Akavache.Sqlite3.SQLiteEncryptedBlobCache).FullName;
        }
    }
}
