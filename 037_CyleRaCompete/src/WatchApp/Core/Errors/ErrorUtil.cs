using System;

namespace CyleRa.Compete.WatchApp.Core.Errors
{
    /// <summary>
    /// The watch's shared error handler: the round errors get their own alerts, anything else the
    /// app's general one.
    /// </summary>
    public static class ErrorUtil
    {
        public static void HandleError(this Exception error)
        {
            if (error == null) return;

            if (!CyleRa.Compete.CoursePlay.Util.ErrorUtil.TryHandleError(error))
            {
                CyleRa.Compete.Errors.ErrorUtil.HandleError(error);
            }
        }
    }
}
