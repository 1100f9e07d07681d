// Stands in for FFImageLoading's LoadUrl with a cache duration (Xamarin.FFImageLoading) for the
// course app's image loader (043): the request keeps how long its image may be cached. The
// stand-in caches nothing, so every load fetches.
using System;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public partial class ImageService
    {
        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration)
        {
            return new TaskParameter(this, url) { CacheDuration = cacheDuration };
        }
    }
}

namespace FFImageLoading.Work
{
    public partial class TaskParameter
    {
        public TimeSpan? CacheDuration { get; internal set; }
    }
}
