using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Library
{
    /// <summary>
    /// Shares one running task among callers, so every call made while it runs gets that same task.
    /// A new task starts only after the previous one has completed and CooldownPeriod seconds have
    /// passed since then.
    /// </summary>
    public class SingleTask<TResult>
    {
        /// <summary>
        /// Lock for synchronization
        /// </summary>
        private readonly object @lock = new object();

        /// <summary>
        /// Task currently being executed
        /// </summary>
        protected Task<TResult> Task { get; set; }

        /// <summary>
        /// Timestamp of the last execution
        /// </summary>
        protected DateTime? LastRun { get; set; }

        /// <summary>
        /// Cooldown perios in seconds
        /// </summary>
        public double CooldownPeriod { get; set; }

        public Task<TResult> RunOrWaitAsync(Func<Task<TResult>> taskFunc)
        {
            if (taskFunc == null)
            {
                throw new ArgumentNullException(nameof(taskFunc));
            }

            // Calls made inside the cooldown throw TaskCanceledException instead of returning the
            // last result. Example: a task that completed at 10:00:00 with a 5 second cooldown
            // rejects calls until 10:00:05.
            if (!ShouldExecuteTask())
            {
                throw new TaskCanceledException();
            }

            Task<TResult> existingTask = null;
            lock (@lock)
            {
                if (Task == null || Task.IsCompleted)
                {
                    try
                    {
                        Task<TResult> task = taskFunc?.Invoke() ?? System.Threading.Tasks.Task.FromResult(default(TResult));
                        
                        // LastRun is stamped on completion whatever the outcome. Unwrap hands
                        // callers the original result or exception.
                        Task = task.ContinueWith(t =>
                        {
                            LastRun = DateTime.UtcNow;
                            return t;
                        }).Unwrap();
                    }
                    catch (Exception ex)
                    {
                        // the exception is stored in a faulted task
                        var failed = new TaskCompletionSource<TResult>();
                        failed.SetException(ex);
                        LastRun = DateTime.UtcNow;
                        Task = failed.Task;
                        // it is up to the caller to check for failure by inspecting the 
                        // SingleTask result (Task.Result or Task.IsFaulted)
                    }
                }

                existingTask = Task;
            }
            return existingTask;
        }

        protected bool ShouldExecuteTask()
        {
            // Get the last time the task ran
            var lastRun = LastRun ?? DateTime.MinValue;
            if (DateTime.UtcNow > lastRun.AddSeconds(CooldownPeriod))
            {
                // Okay to run
                return true;
            }

            // Disallow running the task if within the cooldown period
            return false;
        }
    }

    public class SingleTask : SingleTask<object>
    {
        public Task RunOrWaitAsync(Func<Task> taskFunc)
        {
            return RunOrWaitAsync(async () =>
            {
                await taskFunc?.Invoke();
                return null;
            });
        }
    }
}
