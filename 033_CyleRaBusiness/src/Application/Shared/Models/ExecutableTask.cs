/*
 * Wraps an async delegate, or a synchronous action turned into one, under an optional name (null
 * becomes empty), and runs it so that a thrown exception becomes a false result instead of
 * propagating to the caller.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Application.Shared.Models
{
    public class ExecutableTask
    {

        public string TaskName { get; }
        protected Func<Task> TaskFunc { get; }

        // Constructor for tasks without a result type
        public ExecutableTask(Func<Task> taskFunc, string taskName)
        {
            TaskFunc = taskFunc ?? throw new ArgumentNullException(nameof(taskFunc));
            TaskName = taskName ?? string.Empty;
        }

        /// <summary>
        /// The action is wrapped in a delegate that returns an already completed task; the null
        /// check in the body runs after that wrapper is built and still rejects a null action.
        /// </summary>
        public ExecutableTask(Action action, string taskName =null) : this(() =>
        {
            action?.Invoke();
            return Task.CompletedTask;
        }, taskName)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));

        }
        
        public virtual async Task<bool> TryExecuteAsync()
        {
            try
            {
                await ExecuteAsync();
                return true;
            }
            catch (Exception ex)
            {
                new Exception($"Failed to execute task `{TaskName}`", ex);
                return false;
            }
            
        }

        protected virtual async Task ExecuteAsync()
        {
           await (TaskFunc?.Invoke() ?? Task.CompletedTask);
        
        }
    }
}
