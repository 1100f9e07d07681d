using Akavache;
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Notifications
{
    public interface INotificationCache
    {
        Task<bool> HasSeenAsync(string notificationId);
        Task MarkNotificationAsRead(string notificationId);
    }
}
