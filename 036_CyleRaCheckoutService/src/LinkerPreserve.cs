using System;
using Akavache.Sqlite3;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Keeps the SQLite blob cache type in the linked binary by naming it with typeof. This type is
    /// never used on purpose.
    /// </summary>
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {

            // This can't possible run, but the linker doesn't know
            // that, and at runtime, if the link isn't run typeof
            // won't exist
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }
}
