/*
 * Lets a container expose its swipe-to-refresh layout to callers.
 */
namespace CyleRa.Compete.Droid.Base
{
    public interface ISwipeRefreshContainer
    {
        AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout SwipeRefresh { get; }
    }
}
