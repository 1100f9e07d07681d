/*
 * Search result adapter whose error action opens the app's permission settings for the hosting
 * fragment's activity, in place of the base behavior.
 */
using System;
using Cylera.Mobile.TeetimeResult.Droid.Views;
using Android.Content;

namespace CyleRa.Droid.Fragments
{
    public class ErrorSearchResultAdapter : SearchResultAdapter
    {
        public ErrorSearchResultAdapter(SearchResultView fragment, int layoutResId) : base(fragment, layoutResId)
        {
        }

        protected override void OnErrorActionClick(object sender, EventArgs args)
        {
            AppPermissionsUtil.OpenAppPermissions(fragment.Activity);
        }
    }
}
