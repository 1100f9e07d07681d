using System;
using System.Collections.Generic;
using Cylera.Notifications.Model;

namespace Cylera.Mobile.Notification.ViewModel.Notification
{
    /// <summary>
    /// The notification screen as NotificationViewModel drives it.
    /// </summary>
    public interface INotificationViewManager
    {
        INotificationDataManager DataManager { get; }
        void IsBusy(bool busy);
        void ShowMessage(string title, string message);
        void InvokeActionOnMainThread(Action action);
        void OnNotificationClicked(CustomerNotificationResponse response);
        void RefreshItems();
        void DeleteElementsAtPositions(List<int> positions);
        void ShowMoreOptions(IList<NotificationOption> options);
        void RefreshCount(string countFormatted, CustomerNotificationCountResponse response);
    }

    /// <summary>
    /// The rows the screen shows.
    /// </summary>
    public interface INotificationDataManager
    {
        IList<BaseNotificationItem> Items { get; set; }
    }

    public enum NotificationOptionType
    {
        Default,
        Delete,
        Cancel
    }
}
