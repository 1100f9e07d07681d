/*
 * Contract for a notification count, read on demand or pushed through NotificationCountRefreshed;
 * RefreshCountIfNeeded takes a seconds limit (default 10) and a force flag.
 */
using System;
using System.Threading.Tasks;

namespace Cylera.Social.Services
{
    public interface INotificationService
    {
        event EventHandler<int> NotificationCountRefreshed;
        Task<int> GetNotificationCountAsync();
        void RefreshCountIfNeeded(int maxSecondsCache = 10, bool force = false);
    }
}
