using System;

namespace CyleRa.Droid
{
    /// <summary>
    /// The static constructor is never meant to run. Its reference to SQLitePersistentBlobCache
    /// keeps that Akavache type from being removed by the linker.
    /// </summary>
    [Preserve()]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            // Only set this to make sure the linker doesn't remove those.
            throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
        }
    }

    /// <summary>
    /// The linker recognises a Preserve attribute by its name, so this empty class is enough to
    /// mark types to keep.
    /// </summary>
    public class PreserveAttribute : System.Attribute
    {
    }
}
