/*
 * Holds string activity ids for the mark-read and mark-seen calls.
 */
using System.Collections.Generic;

namespace Cylera.Mobile.Notification.Model.Contract
{
    public class NotificationMarkerRequest
    {
        public IList<string> NotificationActivityIds { get; set; }
    }
}
