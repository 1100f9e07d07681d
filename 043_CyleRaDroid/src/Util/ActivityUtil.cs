/*
 * Applies the brand primary color to an activity's status bar and a toolbar's background.
 */
using Android.Content;
using AndroidX.AppCompat.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.Util
{
    public static class ActivityUtil
    {
        public static void SetPrimaryStylesWithToolBar(Toolbar toolbar, Context context)
        {
            // A non-null context must be an Activity, or the cast throws.
            if (context != null)
                ((Android.App.Activity)context).SetStatusBarColor(DroidColors.BrandPrimary);
            toolbar.SetToolbarColor();
        }
        /// <summary>
        /// A null toolbar is skipped.
        /// </summary>
        public static void SetToolbarColor(this Toolbar toolbar)
        {
            if (toolbar != null)
                toolbar.SetBackgroundColor(DroidColors.BrandPrimary);
        }

    }
}
