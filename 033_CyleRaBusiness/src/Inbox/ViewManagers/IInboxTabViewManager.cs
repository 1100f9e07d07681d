using System;

namespace CyleRa.Business.Inbox.ViewManagers
{
    /// <summary>
    /// One tab of the inbox (notifications or promotions) listing items of type T.
    /// </summary>
    public interface IInboxTabViewManager<T>
    {
        void OpenDetails(T item);
        void ToggleNoNotificationsMessage(bool showMessage);
        void InvokeActionOnUiThread(Action action);
        void IsBusy(bool busy);
        void OnError(Exception ex);
        void ShowMessage(string message);
    }
}
