/*
 * Runs queued task factories one after another on the thread pool, with short random pauses around
 * each, until the queue is empty. Execute enqueues and starts a processor chain only when none is
 * running, taking the lock on this object so the start and stop decisions are atomic. Each
 * processor step dequeues one item, awaits it, reports through the overridable On hooks, and
 * schedules the next step with Task.Run. A failure is logged and, if StopProccessingIfException is
 * set, empties the queue. Subclasses supply LogException.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace CyleRa.Business.Common
{
    public abstract class SequenceTaskExecutor
    {
        /// <summary>
        /// Created on the first Execute; a ConcurrentQueue lets callers enqueue while the processor
        /// dequeues.
        /// </summary>
        protected ConcurrentQueue<Func<Task>> queue;
        protected bool isRunning;
        protected bool stopIfException;

        /// <summary>
        /// Both properties lock on this, the same lock that Execute and the stop check use.
        /// </summary>
        public bool IsRunning { get { lock (this) { return isRunning; } } set { lock (this) { isRunning = value; } } }
        public bool StopProccessingIfException { get { lock (this) { return stopIfException; } } set { lock (this) { stopIfException = value; } } }

        protected SequenceTaskExecutor(bool stopIfException = false)
        {
            this.stopIfException = stopIfException;
        }

        public virtual void Execute(params Func<Task>[] funcTasks)
        {
            lock (this)
            {
                // Creating under the lock keeps two first callers from each making a queue.
                queue = queue ?? new ConcurrentQueue<Func<Task>>();
            }
            foreach (var funcTask in funcTasks)
            {
                queue.Enqueue(funcTask);
            }
            
            // Fires once per Execute call, not once per item.
            OnTaskQueued(DateTimeOffset.Now);

            bool start;
            lock (this)
            {
                // Only the caller that changes isRunning from false to true starts processing; the
                // others only add to the running chain.
                start = !isRunning;
                isRunning = true;
            }

            if (start)
            {
                OnExecutorStarted(DateTimeOffset.Now);
                TaskProcessor();
            }
        }

        protected abstract void LogException(Exception ex);

        /// <summary>
        /// Each step starts the next with a new Task.Run instead of looping, and the returned task
        /// is not awaited.
        /// </summary>
        protected void TaskProcessor() => Task.Run(TaskProcessorAsync);

        protected virtual async Task TaskProcessorAsync()
        {
            if (queue?.Count > 0 && queue.TryDequeue(out var workItem))
            {
                Task task;
                try
                {
                    // Invoking the factory may throw synchronously; that becomes a faulted task so
                    // it takes the same failure path.
                    task = workItem?.Invoke();
                }
                catch (Exception ex)
                {
                    task = Task.FromException(ex);
                }

                // A null item, or a factory that returns null, is skipped without hooks or delay.
                if (task != null)
                {
                    try
                    {
                        OnTaskExecutionStarted(DateTimeOffset.Now);
                        // Each delay is 1 to 299 ms. A successful item gets three (before, after,
                        // and before the next step) and a failed one gets up to two.
                        await GetRandomDelay();
                        await task;
                        await GetRandomDelay();
                        OnTaskExecutionSuccess(DateTimeOffset.Now);
                    }
                    catch (Exception ex)
                    {
                        OnTaskExecutionFail(ex, DateTimeOffset.Now);
                        LogException(ex);

                        if (StopProccessingIfException)
                        {
                            ClearQueue();
                        }
                    }

                    await GetRandomDelay();
                    TaskProcessor();
                }
                else
                {
                    TaskProcessor();
                }
            }
            else
            {
                bool stop;
                lock (this)
                {
                    // The queue is checked again under the lock. If Execute enqueued after the
                    // dequeue attempt, processing goes on instead of stopping, and Execute starts
                    // no second chain because isRunning is still true.
                    stop = queue == null || queue.IsEmpty;
                    if (stop)
                    {
                        isRunning = false;
                    }
                }

                if (stop)
                {
                    OnExecutorStoped(DateTimeOffset.Now);
                }
                else
                {
                    TaskProcessor();
                }
            }
        }

        protected virtual void ClearQueue()
        {
            // Drains whatever is queued at that moment; items enqueued during the drain may also
            // be removed.
            while (queue.TryDequeue(out var _)) { }
        }

        protected virtual Task GetRandomDelay()
        {
            // Seeded from the current millisecond (0 to 999), so calls within the same millisecond
            // get the same delay.
            int randomInt = new Random(DateTimeOffset.Now.Millisecond).Next(1, 300);
            return Task.Delay(randomInt);
        }

        protected virtual void OnExecutorStoped(DateTimeOffset dateTime) { }

        protected virtual void OnExecutorStarted(DateTimeOffset dateTime) { }

        protected virtual void OnTaskExecutionStarted(DateTimeOffset dateTime) { }

        protected virtual void OnTaskExecutionSuccess(DateTimeOffset dateTime) { }

        protected virtual void OnTaskExecutionFail(Exception ex, DateTimeOffset dateTime) { }

        protected virtual void OnTaskQueued(DateTimeOffset dateTime) { }
    }
}
