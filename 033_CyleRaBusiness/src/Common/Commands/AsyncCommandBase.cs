/*
 * Runs a command's asynchronous work while tracking whether it is executing, so CanExecute can
 * refuse overlapping runs when CanExecuteConcurrently is false. ExecuteCore sets the running flag
 * and raises CanExecuteChanged before and after the work. The two other flags choose whether the
 * work runs on the thread pool and whether the synchronous ICommand.Execute blocks on it.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Input;


namespace CyleRa.Business.Common.Commands
{
    public abstract class AsyncCommandBase : ICommand, IDisposable
    {
        public event EventHandler CanExecuteChanged;

        protected abstract bool OnCanExecute(object parameter);
        protected abstract Task OnExecuteAsync(object parameter);

        protected bool CanExecuteConcurrently { get; set; } = true;
        protected bool ExecuteAsBackgroundTask { get; set; }
        protected bool WaitForExecutionToFinish { get; set; }

        /// <summary>
        /// Dispose disposes every entry and skips null ones.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        private bool _isExecuting;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only CanExecuteConcurrently and the running state are checked here, and the parameter is unused.
        /// </summary>
        protected bool CanExecuteCore(object parameter) => CanExecuteConcurrently || !_isExecuting;

        protected async Task ExecuteCore(object parameter)
        {
            // Goes through the explicit ICommand.CanExecute, so subclass OnCanExecute rules apply
            // as well as the concurrency check.
            if (((ICommand)this).CanExecute(parameter) == false)
            {
                throw new InvalidOperationException($"Command '{GetType()}' not in a state to execute");
            }

            _isExecuting = true;
            RaiseCanExecuteChanged();
            try
            {
                // With ExecuteAsBackgroundTask set, even the synchronous start of OnExecuteAsync
                // runs on the thread pool.
                var task = ExecuteAsBackgroundTask
                    ? Task.Run(() => OnExecuteAsync(parameter))
                    : OnExecuteAsync(parameter);
                // When WaitForExecutionToFinish is true the continuation does not return to the
                // captured context, so the blocking Wait in ICommand.Execute does not need that
                // blocked context to finish.
                await task.ConfigureAwait(!WaitForExecutionToFinish);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // The exception is written to the console and rethrown to the awaiting caller.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the command becomes available again either
                // way.
                _isExecuting = false;
                RaiseCanExecuteChanged();
            }
        }

        bool ICommand.CanExecute(object parameter) => CanExecuteCore(parameter) && OnCanExecute(parameter);

        void ICommand.Execute(object parameter)
        {
            var executeTask = ExecuteCore(parameter);

            if (WaitForExecutionToFinish)
            {
                executeTask.Wait();
            }
        }

        public virtual void Dispose() => _disposables.ForEach(i => i?.Dispose());
    }
}
