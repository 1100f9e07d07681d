/*
 * List entry whose LoadMoreData runs a load-more action assigned inside this assembly.
 */
using System;

namespace Cylera.Mobile.Notification.ViewModel.Notification
{
    public class LoadingMoreNotificationItem : BaseNotificationItem
    {
        internal Action LoadMoreDataAction { get; set; }

        public virtual void LoadMoreData()
        {
            LoadMoreDataAction?.Invoke();
            // Clearing after invoking makes later calls do nothing until a new action is assigned,
            // so one entry triggers at most one load.
            LoadMoreDataAction = null;
        }        
    }
}
