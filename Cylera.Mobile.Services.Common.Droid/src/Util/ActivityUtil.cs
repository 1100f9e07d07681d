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
        public static void RunActionOnUiThread(Activity activity, Action action)
        {
            activity?.RunOnUiThread(action);
        }

        /// <summary>
        /// As above; an exception the action throws goes to onError when one is given.
        /// </summary>
        public static void RunActionOnUiThread(Activity activity, Action action, Action<Exception> onError)
        {
            RunActionOnUiThread(activity, () =>
            {
                try
                {
                    action();
                }
                catch (Exception ex) when (onError != null)
                {
                    onError(ex);
                }
            });
        }
    }
}
