using System;
using Akavache.Sqlite3;

namespace CyleRa.Compete.Droid
{
    [Preserve]
    public static class LinkerPreserve //https://developer.xamarin.com/guides/ios/platform_features/linker/
    {
        //without this preserve attribute, the linker detects that some of the members of our Akavache extensions are not used and removes them
        //adding this exceptions to avoid crashes, as suggested by the following article 
        //https://developer.xamarin.com/guides/android/advanced_topics/working_with_the_linker/
        static LinkerPreserve()
        {
            // The static constructor throws if it ever runs, so it has to stay unreachable. It is
            // there only so the linker keeps SQLitePersistentBlobCache.
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }

    /// <summary>
    /// The linker matches this attribute by its name, so it needs no members.
    /// </summary>
    public class PreserveAttribute : System.Attribute
    {
    }
}
