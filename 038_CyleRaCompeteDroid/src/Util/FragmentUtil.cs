using Android.Views;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Util
{
    public static class FragmentUtil
    {
        /// <summary>
        /// Turns off pull-to-refresh so the spinner only shows progress set from code. A null
        /// container or a missing SwipeRefresh is ignored.
        /// </summary>
        public static void SetShowProgressOnly(this ISwipeRefreshContainer @object)
        {
            if (@object?.SwipeRefresh == null)
            {
                return;
            }
            @object.SwipeRefresh.Enabled = false;
        }

        public static void ShowOrHideProgress(this ISwipeRefreshContainer @object,
            bool showProgress)
        {
            if (@object?.SwipeRefresh == null)
            {
                return;
            }

            // Posted to the UI thread so it can be called from background work.
            ThreadingUtil.RunOnUiThread(() =>
            {
                @object.SwipeRefresh.Refreshing = showProgress;
            });
        }

        /// <summary>
        /// Keeps an edge-to-edge fragment's content clear of the system bars by padding its view
        /// with their insets; null when there is no view or no insets.
        /// </summary>
        public static WindowInsets CustomApplyWindowInsets(this View view, WindowInsets insets)
        {
            if (view == null || insets == null)
            {
                return null;
            }

            var bars = insets.GetInsets(WindowInsets.Type.SystemBars());
            view.SetPadding(bars.Left, bars.Top, bars.Right, bars.Bottom);
            return insets;
        }
    }
}
