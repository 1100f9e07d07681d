/*
 * Treats two notifications as equal when their Id values match, ignoring every other field; a null
 * argument throws.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications
{
    public class NotificationComparer : IEqualityComparer<Notification>
    {
        public bool Equals(Notification x, Notification y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(Notification obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
