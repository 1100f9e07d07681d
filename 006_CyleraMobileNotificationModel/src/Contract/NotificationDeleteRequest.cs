/*
 * Request naming one notification activity by nullable id for DeleteNotificationByIdAsync.
 */
using System;

namespace Cylera.Mobile.Notification.Model.Contract
{
    public class NotificationDeleteRequest
    {
        public Guid? NotificationActivityId { get; set; }
    }
}
