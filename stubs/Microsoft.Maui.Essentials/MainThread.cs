// Stand-in for Microsoft.Maui.Essentials' MainThread (the served package throws on plain net10.0):
// the app's main thread is the Android host's main looper, so work for it is posted there.
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;

namespace Microsoft.Maui.ApplicationModel
{
    public static class MainThread
    {
        /// <summary>True on the thread that runs the main looper's work.</summary>
        public static bool IsMainThread => Looper.MyLooper () == Looper.MainLooper;

        public static void BeginInvokeOnMainThread (Action action)
        {
            if (IsMainThread)
                action ();
            else
                new Handler (Looper.MainLooper).Post (action);
        }

        public static Task InvokeOnMainThreadAsync (Func<Task> funcTask)
        {
            if (IsMainThread)
                return funcTask ();
            var done = new TaskCompletionSource<bool> ();
            BeginInvokeOnMainThread (async () => {
                try {
                    await funcTask ();
                    done.TrySetResult (true);
                } catch (Exception e) {
                    done.TrySetException (e);
                }
            });
            return done.Task;
        }
    }
}
