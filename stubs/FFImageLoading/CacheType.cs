// Stands in for FFImageLoading's cache choice (Xamarin.FFImageLoading) for the course app (043):
// the request keeps which caches it may use. The stand-in caches nothing, so every load fetches.
using FFImageLoading.Cache;

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        Memory,
        Disk,
        All,
        None
    }
}

namespace FFImageLoading.Work
{
    public partial class TaskParameter
    {
        public CacheType? CacheType { get; private set; }

        public TaskParameter WithCache(CacheType cacheType)
        {
            CacheType = cacheType;
            return this;
        }
    }
}
