/*
 * Typed front ends over AsyncCommandBase. The parameterless command ignores the ICommand parameter
 * and the generic one casts it to TArg. Both combine the base concurrency check with an
 * overridable OnCanExecute. Execution goes through ExecuteCore, which checks again and throws if
 * the command may not run.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.Common.Commands
{
    public abstract class AsyncCommand : AsyncCommandBase, IAsyncCommand
    {
        protected abstract Task OnExecuteAsync();
        public bool CanExecute() => CanExecuteCore(null) && OnCanExecute();
        public Task ExecuteAsync() => ExecuteCore(null);
        protected virtual bool OnCanExecute() => true;
        protected sealed override bool OnCanExecute(object parameter) => CanExecute();
        protected sealed override Task OnExecuteAsync(object parameter) => OnExecuteAsync();
    }

    public abstract class AsyncCommand<TArg> : AsyncCommandBase, ICommand<TArg>, IAsyncCommand<TArg>
    {
        protected abstract Task OnExecuteAsync(TArg arg);

        public bool CanExecute(TArg arg) => CanExecuteCore(null) && OnCanExecute(arg);
        public Task ExecuteAsync(TArg arg) => ExecuteCore(arg);
        /// <summary>
        /// The task is discarded, so a failure is seen only by callers of ExecuteAsync, not here.
        /// </summary>
        void ICommand<TArg>.Execute(TArg arg) => ExecuteAsync(arg);

        protected virtual bool OnCanExecute(TArg arg) => true;
        /// <summary>
        /// The cast throws if the object is not a TArg.
        /// </summary>
        protected sealed override bool OnCanExecute(object arg) => CanExecute((TArg)arg);
        protected sealed override Task OnExecuteAsync(object arg) => OnExecuteAsync((TArg)arg);
    }
}
