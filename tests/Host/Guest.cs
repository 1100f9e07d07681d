using System;
using System.IO;
using Android.App;
using Host;

namespace Tests.Host
{
    /// <summary>
    /// Compete started as on a device where no one has signed in. The app keeps the golfer's
    /// session in the secure cache that its loader takes at the start; it gets an empty one of its
    /// own, so a session an earlier test signed in, and the work that test's app still runs on it,
    /// stay in the cache they had.
    /// </summary>
    public static class Guest
    {
        public static Application StartCompete(string dataDirectory = null)
        {
            Akavache.BlobCache.Secure = new Akavache.InMemoryBlobCache();
            return AppHost.CreateApplication("compete", AppHost.FindRoot(),
                dataDirectory ?? Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));
        }
    }
}
