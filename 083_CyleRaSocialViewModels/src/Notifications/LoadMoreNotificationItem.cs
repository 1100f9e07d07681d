/*
 * Notification row whose LoadMore command runs a parameterless callback given at construction,
 * shown with a caller-supplied title; with no callback, LoadMore does nothing.
 */
using System;

namespace CyleRa.Social.ViewModels.Notifications
{
    public class LoadMoreNotificationItem : NotificationItem
    {
        public string Title { get; protected set; }

        protected Action LoadMoreAction { get; }

        public LoadMoreNotificationItem(string title, Action loadMoreAction)
        {
            Title = title;
            LoadMoreAction = loadMoreAction;
        }

        public virtual void LoadMore()
        {
            LoadMoreAction?.Invoke();
        }
    }
}
