/*
 * Bundles Offset, Limit and optional FromId, mirroring the provider's GetNotificaitonsAsync
 * parameters.
 */
using System;

namespace Cylera.Mobile.Notification.Model.Contract
{
    public class NotificationRequest
    {
        public int Offset { get; set; }
        public int Limit { get; set; }
        public Guid? FromId { get; set; }
    }
}
