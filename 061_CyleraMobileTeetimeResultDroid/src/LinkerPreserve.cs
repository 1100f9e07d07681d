using System;
using Akavache.Sqlite3;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    /// <summary>
    /// This class exists only as a trick to force the linker to link the Akavache.Sqlite3 module
    /// in release mode.
    /// </summary>
    [Preserve]
    public static class LinkerPreserve
    {
        /// <summary>
        /// This function just needs to exist to make sure a reference to the linked module is made - it doesn't
        /// need to do anything
        /// </summary>
        static LinkerPreserve()
        {
            // Only the typeof reference matters to the linker; the constructor would throw if it
            // ever ran, so nothing should touch this class.
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }
}
