/*
 * Keeps a running total of pending notifications by listening to the CountRefreshed events of the
 * invite and friend-request services, storing each count and raising NotificationCountRefreshed
 * with their sum. RefreshCountIfNeeded limits how often a fresh count is started, using a
 * time-based cache window, and runs GetNotificationCountAsync in the background without awaiting
 * it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Cylera.Social.Services.Notification
{
    /// <summary>
    /// Allows to consolidates notifications.
    /// </summary>
    public class NotificationService : INotificationService
    {
        protected readonly IInvitePlayService invitePlayService;

        protected readonly IFriendRequestService friendRequestService;

        protected int countInvites;

        protected int countFriendReq;

        /// <summary>
        /// Starts at DateTimeOffset's default value, so the first RefreshCountIfNeeded call always
        /// finds the window expired and refreshes.
        /// </summary>
        protected DateTimeOffset lastRefeshedCountTime;

        public event EventHandler<int> NotificationCountRefreshed;

        public NotificationService(
            IInvitePlayService invitePlayService, IFriendRequestService friendRequestService)
        {
            this.invitePlayService = invitePlayService;
            this.friendRequestService = friendRequestService;

            // The two handlers below each update their own count and then raise the combined
            // total.
            this.invitePlayService.CountRefreshed += this.OnCountInvitesRefreshed;
            this.friendRequestService.CountRefreshed += this.OnCountFriendReqRefreshed;
        }

        public void OnCountInvitesRefreshed(object sender, int e)
        {
            this.countInvites = e;
            this.RefreshTotal();
        }

        public void OnCountFriendReqRefreshed(object sender, int e)
        {
            this.countFriendReq = e;
            this.RefreshTotal();
        }

        public virtual void RefreshCountIfNeeded(int maxSecondsCache, bool force)
        {
            TimeSpan timeCacheElapsed = DateTimeOffset.Now - this.lastRefeshedCountTime;
            // For example, with maxSecondsCache 60, a refresh 61 seconds ago gives 61 > 60 and
            // refreshes, while exactly 60 seconds does not.
            var refreshCache = force || timeCacheElapsed.TotalSeconds > maxSecondsCache;

            if (refreshCache)
            {
                // The timestamp is set before the task starts, so further calls inside the window
                // start no second fetch; the task's returned total is discarded here.
                this.lastRefeshedCountTime = DateTimeOffset.Now;
                Task.Run(this.GetNotificationCountAsync);
            }
        }

        public async Task<int> GetNotificationCountAsync()
        {
            var total = 0;

            try
            {
                var twoTicksTask = Task.WhenAll(
                    this.invitePlayService.GetInvitesCountAsync(),
                    this.friendRequestService.GetPendingFriendRequestCountAsync());

                var result = await twoTicksTask;

                // WhenAll yields an array of the two counts; for example 2 invites and 3 requests
                // give 5, and an exception from either call leaves the total at 0.
                total = result?.Sum(x => x) ?? 0;
            }
            catch
            {
                // Do nothing
            }

            return total;
        }

        protected void RefreshTotal()
        {
            this.NotificationCountRefreshed?.Invoke(this, this.countInvites + this.countFriendReq);
        }
    }
}
