// Stand-in for AndroidX WorkManager's Worker, ListenableWorker and its Result, and
// WorkerParameters (Xamarin.AndroidX.Work.Runtime): a worker keeps its context and parameters,
// and DoWork's result says whether the work succeeded, failed or is to be retried.
using System;
using Android.Content;

namespace AndroidX.Work
{
    /// <summary>The parameters a worker is created with: its id and the input it was given.</summary>
    public class WorkerParameters : Java.Lang.Object
    {
        public WorkerParameters ()
        {
            Id = Guid.NewGuid ();
        }

        public Guid Id { get; }
    }

    public abstract class ListenableWorker : Java.Lang.Object
    {
        protected ListenableWorker (Context appContext, WorkerParameters workerParams)
        {
            ApplicationContext = appContext;
            WorkerParameters = workerParams;
        }

        public Context ApplicationContext { get; }

        protected WorkerParameters WorkerParameters { get; }

        /// <summary>The outcome of a piece of work.</summary>
        public abstract class Result : Java.Lang.Object
        {
            public static Result InvokeSuccess () => new Success ();
            public static Result InvokeFailure () => new Failure ();
            public static Result InvokeRetry () => new Retry ();

            public sealed class Success : Result { }
            public sealed class Failure : Result { }
            public sealed class Retry : Result { }
        }
    }

    /// <summary>A worker that does its work synchronously in DoWork.</summary>
    public abstract class Worker : ListenableWorker
    {
        protected Worker (Context context, WorkerParameters workerParams) : base (context, workerParams)
        {
        }

        public abstract Result DoWork ();
    }
}
