using System;

namespace CyleRa.Compete.Util
{
    /// <summary>
    /// The app's UI-thread hand-off; the social view models' ThreadingUtil does the work.
    /// </summary>
    public static class ThreadingUtil
    {
        public static void RunOnUiThread(Action action)
        {
            CyleRa.Social.ViewModels.Utils.ThreadingUtil.RunOnUiThread(action);
        }

        /// <summary>
        /// The same hand-off, called on the object (a view manager, a service) it is done for.
        /// </summary>
        public static void RunOnUiThread(this object _, Action action)
        {
            RunOnUiThread(action);
        }
    }
}
