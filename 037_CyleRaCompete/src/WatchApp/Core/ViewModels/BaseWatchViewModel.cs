/*
 * A watch view-model base that sends every error passed to HandleError to the watch error-handling
 * extension and does not call the base implementation.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.WatchApp.Core.Errors;
using System;

namespace CyleRa.Compete.WatchApp.Core.ViewModels
{
    public class BaseWatchViewModel : BaseViewModel
    {
        public BaseWatchViewModel(IBaseViewManager baseViewManager) : base(baseViewManager)
        {
        }

        public override void HandleError(Exception error)
        {
            error.HandleError();
        }
    }
}
