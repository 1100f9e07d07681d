using System;
using Android.App;

namespace Cylera.Mobile.Services.Common.Droid.Util
{
    public static class ActivityUtil
    {
        /// <summary>
        /// Runs the action on the activity's UI thread; with no activity (a detached fragment) it
        /// is dropped.
        /// </summary>
        public static void RunActionOnUiThread(this Activity activity, Action action)
        {
            activity?.RunOnUiThread(action);
        }

        /// <summary>
        /// Runs the action on the activity's UI thread; an exception it throws goes to onError when
        /// one is given, else on up.
        /// </summary>
        public static void RunActionOnUiThread(this Activity activity, Action action, Action<Exception> onError)
        {
            RunActionOnUiThread(activity, () =>
            {
                try
                {
                    action();
                }
                catch (Exception e) when (onError != null)
                {
                    onError(e);
                }
            });
        }

        /// <summary>
        /// True while the activity can still show something: it exists and is neither finishing
        /// nor destroyed.
        /// </summary>
        public static bool IsContextActive(Activity activity)
        {
            return activity != null && !activity.IsFinishing && !activity.IsDestroyed;
        }
    }
}
