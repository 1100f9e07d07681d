/*
 * Names SQLitePersistentBlobCache in a static constructor and marks the class with a local
 * Preserve attribute, which linkers match by name.
 */
using Akavache.Sqlite3;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            throw new System.Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }
    public class PreserveAttribute : System.Attribute
    {
    }
}
