/*
 * Declares two view callbacks: running an action on the main thread and reporting busy state.
 */
using System;

namespace CyleRa.ActivityFeed.ViewModels.Base
{
    public interface IBaseActivityFeedViewManager
    {
        void InvokeActionOnMainThread(Action action);
        void IsBusy(object sender, bool isBusy);
    }
}
