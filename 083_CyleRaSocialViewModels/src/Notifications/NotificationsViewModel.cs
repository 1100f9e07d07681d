/*
 * Builds a notifications screen from two paged sources, pending friend requests and play invites,
 * and sends the resulting rows, busy state, errors and navigation requests to a view manager.
 * Initialize sets page sizes, clears the service caches and subscribes to service events, and
 * Dispose removes those same subscriptions. LoadNotifications starts a background load that
 * fetches both sources at once, turns each into display rows and merges them. Accept, reject and
 * dismiss actions only call the services. Their outcomes come back through events, which show a
 * message and start a fresh load. Every view-manager call is wrapped so it runs on the main
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication;
using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.Notifications
{
    /// <summary>
    /// The class is IDisposable only so that Dispose can detach the event handlers that
    /// InitializeServices attached.
    /// </summary>
    public class NotificationsViewModel : IDisposable
    {
        protected readonly INotificationItemsViewManager viewManager;
        protected readonly INotificationsServiceProvider serviceProvider;
        /// <summary>
        /// These page counters hold the last page fetched for each source. They grow by one on each
        /// load-more and go back to 1 on a normal load.
        /// </summary>
        protected int friendRequestNotificationPage;
        protected int friendRequestResultPerPage;
        protected int invitePlayNotificationPage;
        protected int invitePlayResultPerPage;
        /// <summary>
        /// These lists hold the items from every page loaded so far, so that a load-more can append
        /// the next page to them. Each load replaces the list with a new instance instead of
        /// changing the old one.
        /// </summary>
        protected List<ReservationInviteDetail> reservationInvites;
        protected List<FriendRequest> friendRequests;

        public NotificationsViewModel(INotificationItemsViewManager viewManager, INotificationsServiceProvider serviceProvider)
        {
            this.viewManager = viewManager;
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Call this before any load. Without it both lists stay null and both page sizes stay
        /// zero. Friend requests use 100 per page and invites use 10.
        /// </summary>
        public virtual void Initialize()
        {
            reservationInvites = new List<ReservationInviteDetail>();
            friendRequests = new List<FriendRequest>();
            invitePlayNotificationPage = 1;
            invitePlayResultPerPage = 10;
            friendRequestNotificationPage = 1;
            friendRequestResultPerPage = 100;
            // Clearing the service caches here means the first load after setup asks the services
            // again instead of reusing earlier results.
            InvalidateCache();

            InitializeServices();
        }

        /// <summary>
        /// Each subscription here must have a matching removal in Dispose. Otherwise the services
        /// keep a reference to this view model after it is gone.
        /// </summary>
        protected virtual void InitializeServices()
        {
            serviceProvider.FriendRequestService.FriendRequestResponse += OnFriendRequestResponse;
            serviceProvider.FriendRequestService.Error += OnRequestResponseError;

            serviceProvider.AuthenticationService.LogOutSuccess += OnLogOutSuccess;

            serviceProvider.InvitePlayService.InviteResponseSuccess += OnInviteResponseSuccess;
            serviceProvider.InvitePlayService.Error += OnRequestResponseErrorList;
        }

        public virtual void LoadNotifications(bool loadMoreFriendRequest = false, bool loadMoreInvites = false)
        {
            // The load runs on a thread-pool thread and nothing awaits it. Any error is caught
            // inside LoadNotificationsAsync and shown through the view manager, so nothing is
            // thrown back to the caller.
            Task.Run(() => LoadNotificationsAsync(loadMoreFriendRequest, loadMoreInvites));
        }

        protected async Task LoadNotificationsAsync(bool loadMoreFriendRequest, bool loadMoreInvites)
        {
            // IsBusy(false) at the end runs after both the success path and either catch, so the
            // busy indicator is cleared whether or not the load fails.
            IsBusy(true);

            try
            {
                // Get all notifications from invite service and friend request service
                var invitesNotifications = LoadInvitePlayNotificationsAsync(loadMoreInvites);
                // Both loads start before either is awaited, so the two requests run at the same
                // time. The source that is not loading more is reset to page 1. For example,
                // LoadMoreFriendRequest reloads invites from their first page.
                var friendRequestsNotifications = LoadFriendRequestNotificationsAsync(loadMoreFriendRequest);

                // Wait for both notifications items to load
                List<NotificationItem>[] notificationsStream = await Task.WhenAll(invitesNotifications, friendRequestsNotifications);

                // Merge both list of notifications and send the results to mobile app
                var notifications = notificationsStream.SelectMany(t => t).ToList();
                // WhenAll returns its results in the order the tasks were passed, so invite rows
                // always come before friend-request rows in the merged list. The flag is true if
                // either source loaded more.
                OnNotificationResult(notifications, loadMoreFriendRequest || loadMoreInvites);
            }
            catch (AuthenticationRequiredException)
            {
                OnUserNotAuthenticatedError();
            }
            catch (Exception e)
            {
                OnUnknownError(e);
            }

            IsBusy(false);
        }

        protected virtual void OnNotificationResult(List<NotificationItem> list, bool loadingMore)
        {
			InvokeActionOnMainThread(() =>
			{
				viewManager.OnNotificationResult(list, loadingMore);
			});
        }

        /// <summary>
        /// This method is to load the user pending friend request.
        /// the parameter loadMore indicate if we want to load the next page or not 
        /// </summary>
        /// <param name="loadMore"></param>
        /// <returns></returns>
        protected virtual async Task<List<NotificationItem>> LoadFriendRequestNotificationsAsync(bool loadMore = false)
        {
            // Example: if page 2 is showing, a load-more fetches page 3. A normal load always
            // fetches page 1.
            friendRequestNotificationPage = loadMore ? friendRequestNotificationPage + 1 : 1;

            var friendRequestsResult = await serviceProvider.FriendRequestService.GetPendingFriendRequestAsync(friendRequestNotificationPage, friendRequestResultPerPage);
            // A null result is treated as an empty page.
            var friendRequests = friendRequestsResult?.Items ?? new List<FriendRequest>();

            var friendRequestList = new List<FriendRequest>();
            if (loadMore)
            {
                // The earlier pages are placed before the new page, and then the whole set is
                // sorted again. The sort means rows from a new page can appear among the older
                // rows rather than only at the end.
                friendRequestList.AddRange(this.friendRequests);
            }

            friendRequestList.AddRange(friendRequests);
            this.friendRequests = friendRequestList;

            // The newest requests come first, going by CreatedDate.
            this.friendRequests = this.friendRequests.OrderByDescending(x => x.CreatedDate).ToList();

            var list = new List<NotificationItem>();

            // When no friend requests exist, a single empty-state row with a find-friends button
            // replaces the header and the item rows.
            if (this.friendRequests.Count == 0)
            {
                list.Add(new FriendRequestEmptyItem(CommonText.FriendRequestEmptyTitle, 
                                                    CommonText.FriendRequestEmptySubtitle, 
                                                    CommonText.FriendRequestEmptyTextBtn, 
                                                    OnFindFriendsClicked));
            }
            else
            {
                list.Add(new HeaderNotificationItem(CommonText.FriendRequestTitle));

                foreach (FriendRequest friendRequestNotification in this.friendRequests)
                {
                    list.Add(new FriendRequestNotificationItem(friendRequestNotification, 
                                                               ShowProfile, 
                                                               AcceptFriendRequest, 
                                                               RejectFriendRequest, 
                                                               serviceProvider.BitmapPhotoRepository));
                }

                // A load-more row is added only while more pages remain. For example, page 1 of 3
                // adds it, and page 3 of 3 does not.
                if (friendRequestNotificationPage < friendRequestsResult.TotalPages)
                {
                    list.Add(new LoadMoreNotificationItem(CommonText.LoadMoreText, LoadMoreFriendRequest));
                }
            }

            return list;
        }

        protected virtual async Task<List<NotificationItem>> LoadInvitePlayNotificationsAsync(bool loadMore = false)
        {
            // Same paging rule as for friend requests. Only pending invites are requested, but
            // dismissed and cancelled invites are included in that query. Invites are never
            // sorted and no header is added. A load-more row is added only while pages remain.
            // An empty result adds no rows at all.
            invitePlayNotificationPage = loadMore ? invitePlayNotificationPage + 1 : 1;

            var invitePlayReservations = await serviceProvider.InvitePlayService.GetReservationInvitesReceivedByProfileAsync(pageNumber: invitePlayNotificationPage,
                                                                                                                 resultsPerPage: invitePlayResultPerPage,
                                                                                                                 reservationId: null,
                                                                                                                 reservationInviteStatusList: new List<ReservationInviteStatus> { ReservationInviteStatus.Pending },
                                                                                                                 startDate: null,
                                                                                                                 hideDismissed: false);

            // A null result is treated as an empty page, the same as for friend requests.
            var invitePlayList = invitePlayReservations?.Items ?? new List<ReservationInviteDetail>();
            var invitationPlays = new List<ReservationInviteDetail>();
            if (loadMore)
            {
                invitationPlays.AddRange(reservationInvites);
            }

            invitationPlays.AddRange(invitePlayList);

            reservationInvites = invitationPlays;
            var list = new List<NotificationItem>();

            foreach (ReservationInviteDetail reservationInvite in reservationInvites)
            {
                list.Add(new InvitePlayNotificationItem(reservationInvite,
                                                              AcceptInvitationRequest,
                                                              RejectInvitationRequest,
                                                              DismissInvitationRequest,
                                                              ShowCourseDetails,
                                                              ShowProfile,
                                                              serviceProvider.BitmapPhotoRepository));
            }

            // A null result counts as zero total pages, so no load-more row is added.
            if (invitePlayNotificationPage < (invitePlayReservations?.TotalPages ?? 0))
            {
                list.Add(new LoadMoreNotificationItem(CommonText.LoadMoreText, LoadMoreInvitesRequest));
            }

            return list;
        }

        protected virtual void LoadMoreFriendRequest()
        {
            // Only the friend-request list loads its next page. The invite list is reloaded from
            // page 1.
            LoadNotifications(true);
        }

        protected virtual void LoadMoreInvitesRequest()
        {
            // Only the invite list loads its next page. The friend-request list is reloaded from
            // page 1.
            LoadNotifications(false, true);
        }

        protected virtual void OnFindFriendsClicked()
        {
			InvokeActionOnMainThread(() =>
			{
				viewManager.OnFindFriendsClicked();
			});
        }

        protected virtual void IsBusy(bool isBusy)
        {
			InvokeActionOnMainThread(() =>
			{
				viewManager.IsBusy(this, isBusy);
			});
        }

	    /// <summary>
	    /// Every update to the view goes through this method, because loads and service events can
	    /// arrive on background threads.
	    /// </summary>
	    protected virtual void InvokeActionOnMainThread(Action action)
	    {
			viewManager.InvokeActionOnMainThread(action);
	    }

        /// <summary>
        /// The exception and the HTTP status are not used. Every API error shows the same generic
        /// notification error text.
        /// </summary>
        protected virtual void OnApiError(Exception ex, System.Net.HttpStatusCode? httpStatus)
        {
			InvokeActionOnMainThread(() =>
			{
				viewManager.OnApiErrorMessage(CommonText.NotificationErrorUnknown);
			});
        }

        protected virtual void OnUnknownError(Exception ex)
        {
			InvokeActionOnMainThread(() =>
			{
				viewManager.OnErrorMessage(CommonText.NotificationErrorUnknown);
			});
        }

        protected virtual void ShowCourseDetails(int facilityId, string facilityName)
        {
			InvokeActionOnMainThread(() =>
			{
				viewManager.ShowCourseDetails(facilityId, facilityName);
			});
        }

	    protected virtual void ShowProfile(long profileId)
	    {
		    InvokeActionOnMainThread(() =>
		    {
			    viewManager.ShowProfile(profileId);
		    });
	    }

	    protected virtual void ShowLogin()
	    {
			InvokeActionOnMainThread(() =>
			{
				viewManager.ShowLogin();
			});
	    }

        /// <summary>
        /// Clearing the caches on logout stops the next signed-in user from seeing the previous
        /// user's cached results.
        /// </summary>
        protected virtual void OnLogOutSuccess(object sender, Cylera.Mobile.Services.AuthenticationService.LogOutSuccessEventArgs e)
        {
            // Clean the cache on logout
            InvalidateCache();
        }

	    /// <summary>
	    /// ShowLogin is passed as the button action, so pressing the login button in the prompt
	    /// opens the login view.
	    /// </summary>
	    protected virtual void OnUserNotAuthenticatedError()
        {
			InvokeActionOnMainThread(() =>
			{
				viewManager.OnUserNotAuthenticatedError(ShowLogin, 
														CommonText.NotificationsLoginTitle, 
														CommonText.NotificationsLoginSubTitle, 
														CommonText.NotificationsLoginBtn);
            });
        }

        protected virtual void OnFriendRequestResponse(object sender, FriendRequest e)
        {
            bool error = false;
            string message;
            // A null event argument or any status that is not listed falls to the default branch
            // and is reported as an error. Both Cancelled and Rejected show the rejected message.
            switch (e?.Status)
            {
                case FriendRequestStatus.Established:
                    message = CommonText.FriendAccepted;
                    break;
                case FriendRequestStatus.Cancelled:
                case FriendRequestStatus.Rejected:
                    message = CommonText.FriendRejected;
                    break;
                default:
                    error = true;
                    message = CommonText.FriendError;
                    break;
            }

            InvokeActionOnMainThread(() =>
            {
                viewManager.OnFriendRequestAccepted(message, error);
            });

			// After any response, both lists are reloaded from page 1, so pages loaded earlier
			// with load-more are dropped.
			LoadNotifications();
        }

        public virtual void AcceptFriendRequest(long friendRequestId)
        {
            // The busy state is cleared later, by the reload in OnFriendRequestResponse or by
            // OnRequestResponseError.
            IsBusy(true);
            serviceProvider.FriendRequestService.AcceptFriendRequest(friendRequestId);
        }

        public virtual void RejectFriendRequest(long friendRequestId)
        {
            IsBusy(true);
            serviceProvider.FriendRequestService.RejectFriendRequest(friendRequestId);
        }

        public virtual void AcceptInvitationRequest(InvitePlayNotificationItem invitation)
        {
            // A split-payment invite is not accepted here. The view manager gets the facility and
            // reservation so it can handle payment. The busy state is not set and no service is
            // called.
            if (invitation.IsSplitPayment)
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.OnAcceptInviteToPay(invitation.FacilityId, invitation.ReservationId);
                });
            }
            else
            {
                IsBusy(true);
                // IsSplitPayment is always false on this branch.
                serviceProvider.InvitePlayService.AcceptReservationInvite((long)invitation.InviteId, invitation.IsSplitPayment);
            }
        }

        public virtual void RejectInvitationRequest(InvitePlayNotificationItem invitation)
        {
            IsBusy(true);
            serviceProvider.InvitePlayService.RejectReservationInvite((long)invitation.InviteId, invitation.IsSplitPayment);
        }

        public virtual void DismissInvitationRequest(InvitePlayNotificationItem invitation)
        {
            IsBusy(true);
            // Passing true marks the invite as dismissed. The result arrives through the invite
            // service's success or error event.
            serviceProvider.InvitePlayService.SetReservationInviteDismissed((long)invitation.InviteId, true);
        }

        /// <summary>
        /// IsApiError chooses which view-manager error channel is used. Both channels show the same
        /// text.
        /// </summary>
        protected virtual void OnRequestResponseError(object sender, ResponseErrorEventArgs e)
        {
            if (e.IsApiError)
            {
                OnApiError(e.Error, e.StatusCode);
            }
            else
            {
                OnUnknownError(e.Error);
            }

            IsBusy(false);
        }

        protected virtual void OnInviteResponseSuccess(object sender, InviteResponseEventArgs e)
        {
			// The reload starts in the background, so this IsBusy(false) can reach the view before
			// or after the reload sets busy to true.
			LoadNotifications();

            IsBusy(false);
            // The accepted-invite popup appears only when the response status is Accepted. A null
            // event or a null detail shows nothing.
            if (e?.InviteDetail?.Status == ReservationInviteStatus.Accepted)
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.ShowAcceptedInvitePopUp(e.InviteDetail);
                });
            }
        }

        /// <summary>
        /// The array of errors is not read. A generic unknown-error message is shown with no
        /// exception.
        /// </summary>
        protected virtual void OnRequestResponseErrorList(object sender, ResponseErrorEventArgs[] e)
        {
            OnUnknownError(null);
            IsBusy(false);
        }

        protected virtual void InvalidateCache()
        {
            serviceProvider.FriendRequestService.InvalidateCache();
            serviceProvider.InvitePlayService.InvalidateCache();
        }

        /// <summary>
        /// This removes exactly the five handlers added in InitializeServices. It does not clear
        /// the caches or the loaded lists.
        /// </summary>
        public void Dispose()
        {
            serviceProvider.FriendRequestService.FriendRequestResponse -= OnFriendRequestResponse;
            serviceProvider.FriendRequestService.Error -= OnRequestResponseError;

            serviceProvider.AuthenticationService.LogOutSuccess -= OnLogOutSuccess;

            serviceProvider.InvitePlayService.InviteResponseSuccess -= OnInviteResponseSuccess;
            serviceProvider.InvitePlayService.Error -= OnRequestResponseErrorList;
        }
    }
}
