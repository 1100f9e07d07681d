using System;

namespace CyleRa.Business.Common
{
    public abstract class BaseViewModel<TViewManager> where TViewManager : IBaseViewManager
    {
        /// <summary>
        /// Gets or Sets the ViewManager
        /// </summary>
        /// <value>The view manager.</value>
        public TViewManager ViewManager { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool Busy { get; private set; }

        /// <summary>
        /// Instantiates a BaseViewModel instance with the specified View Manager.
        /// </summary>
        /// <param name="viewManager">View manager.</param>
        public BaseViewModel(TViewManager viewManager)
        {
            // ViewManager can still be set to null later through the public setter, so the calls
            // below use ?. and then silently do nothing.
            ViewManager = viewManager ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// Generic error handling method for the ViewModel.  Subclasses should provide specific error
        /// handling methods.
        /// </summary>
        protected virtual void OnError(Exception ex)
        {
            // call through to error handling via the view manager
            InvokeActionOnUiThread(() => ViewManager?.OnError(ex));
        }

        protected virtual void ShowMessage(string message)
        {
            InvokeActionOnUiThread(() => ViewManager?.ShowMessage(message));
        }

        protected virtual void InvokeActionOnUiThread(Action action)
        {
            // A null action is dropped rather than handed to the view manager.
            if (action == null) return;

            ViewManager?.ExecuteActionOnUiThread(action);
        }

        protected virtual void IsBusy(bool busy)
        {
            InvokeActionOnUiThread(() => ViewManager?.IsBusy(busy));

            // Busy changes on the calling thread regardless of when the view manager runs the
            // queued UI update.
            Busy = busy;
        }
    }
}
