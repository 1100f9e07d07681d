/*
 * Callback invoked with a scrolled view and its scroll change values.
 */
using Android.Views;

namespace CyleRa.Compete.Common
{
    public interface IScrollListener
    {
        void OnScrollChanged(View syncedScrollView, int l, int t, int oldl, int oldt);
    }
}
