// Stand-in for AndroidX WorkManager's periodic work (Xamarin.AndroidX.Work.Runtime): a unique
// periodic request is kept under its name for the process, and its worker runs in the background
// as the request is enqueued, as a device runs a periodic request's first period at once; the
// later periods, a request's interval apart, a run on this host does not reach.
using System;
using System.Collections.Generic;
using Android.Content;

namespace AndroidX.Work
{
    public sealed class ExistingPeriodicWorkPolicy : Java.Lang.Object
    {
        public static ExistingPeriodicWorkPolicy Keep { get; } = new ExistingPeriodicWorkPolicy ();
        public static ExistingPeriodicWorkPolicy Replace { get; } = new ExistingPeriodicWorkPolicy ();
    }

    public class PeriodicWorkRequest : Java.Lang.Object
    {
        public Type WorkerClass { get; private set; }

        public TimeSpan RepeatInterval { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly PeriodicWorkRequest request = new PeriodicWorkRequest ();

            public static Builder From<TWorker> (TimeSpan repeatInterval) where TWorker : ListenableWorker
            {
                var builder = new Builder ();
                builder.request.WorkerClass = typeof (TWorker);
                builder.request.RepeatInterval = repeatInterval;
                return builder;
            }

            public PeriodicWorkRequest Build () => request;
        }
    }

    public class WorkManager : Java.Lang.Object
    {
        static readonly WorkManager instance = new WorkManager ();

        readonly Dictionary<string, PeriodicWorkRequest> uniqueWork = new Dictionary<string, PeriodicWorkRequest> ();

        Context context;

        public static WorkManager GetInstance (Context context)
        {
            instance.context = context.ApplicationContext ?? context;
            return instance;
        }

        /// <summary>With Keep, a name already enqueued keeps its request.</summary>
        public void EnqueueUniquePeriodicWork (string uniqueWorkName, ExistingPeriodicWorkPolicy policy, PeriodicWorkRequest request)
        {
            lock (uniqueWork) {
                if (policy == ExistingPeriodicWorkPolicy.Keep && uniqueWork.ContainsKey (uniqueWorkName))
                    return;
                uniqueWork [uniqueWorkName] = request;
            }
            var worker = (Worker) Activator.CreateInstance (request.WorkerClass, context, new WorkerParameters ());
            System.Threading.Tasks.Task.Run (() => worker.DoWork ());
        }
    }
}
