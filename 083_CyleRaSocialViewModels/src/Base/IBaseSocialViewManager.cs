using System;

namespace CyleRa.Social.ViewModels.Base
{
    /// <summary>
    /// Base delegate interface for all Sociable ViewManagers
    /// 
    /// The ViewManager contains all View related function that directly affects the ui
    /// and be able to invoke the commands on the UI Thread.  
    /// This is to keep the view model and command handler free of any UI machinations
    /// and thus portable when up-leveling code to other platforms.  
    /// It is also the public interface necessary to implement CyleRa.Social.ui view components
    /// </summary>
    public interface IBaseSocialViewManager
    {
        /// <summary>
        /// Callers use this to marshal UI updates onto the main thread, so view managers must not
        /// assume they are already on it.
        /// </summary>
        void InvokeActionOnMainThread(Action action);
        /// <summary>
        /// The sender lets several busy sources share one indicator.
        /// </summary>
        void IsBusy(object sender, bool isBusy);
    }
}
