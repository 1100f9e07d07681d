/*
 * Event payload for UnSeenNotificationsCountRefreshed, holding the count response given to its
 * constructor; only subclasses can reassign it.
 */
using System;
using Cylera.Notifications.Model;

namespace Cylera.Mobile.Notification.Model.Service
{
    public class SeenNotificationsEventArgs : EventArgs
    {
        public CustomerNotificationCountResponse Count { get; protected set; }
        public SeenNotificationsEventArgs(CustomerNotificationCountResponse count)
        {
            Count = count;
        }
    }
}
