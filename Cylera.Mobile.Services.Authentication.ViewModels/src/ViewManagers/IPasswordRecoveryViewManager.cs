using System;

namespace Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers
{
    /// <summary>
    /// What a password recovery screen does for <see cref="PasswordRecoveryViewModel"/>; the
    /// view model hands its dialogs to the main thread through <see cref="RunOnMainThread"/>.
    /// </summary>
    public interface IPasswordRecoveryViewManager
    {
        void RunOnMainThread(Action action);

        void IsBusy(bool busy);

        void OnError(string title, string errorMessage, Exception ex);

        void OnSuccess(string title, string message);
    }
}
