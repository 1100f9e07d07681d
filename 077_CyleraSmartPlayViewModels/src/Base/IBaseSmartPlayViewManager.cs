/*
 * Base contract for the view managers below: they run an action on the main thread and report busy
 * state, with the sender passed along.
 */
using Cylera.Smart.Play.ViewModels.Base;

using System;

namespace Cylera.Smart.Play.ViewModels.Base
{
    public interface IBaseSmartPlayViewManager
    {
        void InvokeActionOnMainThread(Action action);

        void IsBusy(object sender, bool isBusy);
    }
}
