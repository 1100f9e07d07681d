// Stand-in for AndroidX WorkManager's periodic work (Xamarin.AndroidX.Work.Runtime): a unique
// periodic request is kept under its name, and its worker runs once off the main thread when it is
// first enqueued, as a device runs unconstrained work; later periods do not come within a run here.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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

        /// <summary>With Keep, a name already enqueued keeps its request and nothing runs again.</summary>
        public void EnqueueUniquePeriodicWork (string uniqueWorkName, ExistingPeriodicWorkPolicy policy, PeriodicWorkRequest request)
        {
            lock (uniqueWork) {
                if (policy == ExistingPeriodicWorkPolicy.Keep && uniqueWork.ContainsKey (uniqueWorkName))
                    return;
                uniqueWork [uniqueWorkName] = request;
            }
            var appContext = context;
            Task.Run (() => {
                var worker = (Worker) Activator.CreateInstance (request.WorkerClass, appContext, new WorkerParameters ());
                worker.DoWork ();
            });
        }
    }
}
