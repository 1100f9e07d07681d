/*
 * Stops a swipe-refresh indicator and clears its drawing cache and animation, and sets the
 * indicator colors from two color resources.
 */
using System;
using AndroidX.SwipeRefreshLayout.Widget;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public static class SwipeRefreshUtil
    {
        public static void StopRefreshing(SwipeRefreshLayout layout)
        {
            layout.Refreshing = false;
            // Any exception from clearing the cache is swallowed, so ClearAnimation still runs.
            try
            {
                layout.DestroyDrawingCache();
            }
            catch (Exception)
            {
            }
            layout.ClearAnimation();
        }

        public static Action<SwipeRefreshLayout> SetSwipeRefreshColors = (layout) =>
        {
            layout.SetColorSchemeResources(
                Resource.Color.swipe_refresh_indicator_1,
                Resource.Color.swipe_refresh_indicator_2);
        };
    }
}
