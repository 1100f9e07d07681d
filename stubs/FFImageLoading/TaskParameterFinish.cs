// Stands in for FFImageLoading's TaskParameter.Finish (a callback when the load has ended, loaded or
// not) and its platform extension TaskParameterPlatformExtensions.Into(parameter, imageView), as the
// course app's SmartPlay menu (043) calls them.
using System;
using Android.OS;
using Android.Widget;
using FFImageLoading.Work;

namespace FFImageLoading.Work
{
    public partial class TaskParameter
    {
        internal Action<IScheduledWork> OnFinish { get; private set; }

        public TaskParameter Finish(Action<IScheduledWork> action)
        {
            OnFinish = action;
            return this;
        }
    }
}

namespace FFImageLoading
{
    public static class TaskParameterPlatformExtensions
    {
        /// <summary>Loads into the view; the Finish callback runs on the main looper once the load has ended.</summary>
        public static IScheduledWork Into(TaskParameter parameter, ImageView imageView)
        {
            var work = parameter.Into(imageView);
            var finish = parameter.OnFinish;
            if (finish != null)
            {
                var looper = Looper.MainLooper;
                work.Task.ContinueWith(t =>
                {
                    if (looper != null)
                        new Handler(looper).Post(() => finish(work));
                    else
                        finish(work);
                });
            }
            return work;
        }
    }
}
