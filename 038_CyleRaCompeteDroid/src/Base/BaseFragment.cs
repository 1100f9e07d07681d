using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;

namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// The base of the app's fragments.
    /// </summary>
    public abstract class BaseFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// The layout's toolbar, found by InitToolbar.
        /// </summary>
        protected AndroidX.AppCompat.Widget.Toolbar toolbar;

        /// <summary>
        /// Titles the layout's toolbar (the view with id toolbar); a layout without one is left as it is.
        /// </summary>
        protected virtual void InitToolbar(View view, string title = null, bool addBg = true)
        {
            toolbar = view?.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.Title = title;
            }
        }

        /// <summary>
        /// Posting defers the notify until the RecyclerView is not mid-layout or scroll, where a
        /// direct call could throw.
        /// </summary>
        protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
        {
            recyclerView?.Post(() => recyclerView.GetAdapter()?.NotifyDataSetChanged());
        }

        protected void ShowKeyboard(View view)
        {
            ScreenKeyboardUtil.ShowKeyboard(view);
        }

        protected void HideKeyboard()
        {
            ScreenKeyboardUtil.HideKeyboard(View);
        }

        /// <summary>
        /// Titles the fragment's toolbar, as InitToolbar does.
        /// </summary>
        protected void SetToolbarTitle(string title)
        {
            InitToolbar(View, title);
        }

        /// <summary>
        /// The toolbar's back: the same as the back key.
        /// </summary>
        protected void OnBackToolbar()
        {
            Activity?.OnBackPressed();
        }

        /// <summary>
        /// Runs the action on the UI thread of the host activity; does nothing when detached.
        /// </summary>
        public virtual void InvokeActionOnMainThread(System.Action action)
        {
            Activity?.RunOnUiThread(action);
        }
    }
}
