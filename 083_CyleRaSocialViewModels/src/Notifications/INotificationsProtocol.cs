using System;
using System.Collections.Generic;

using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Base;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;
using Cylera.Social.Services;

namespace CyleRa.Social.ViewModels.Notifications
{
    /// <summary>
    /// Services needed to load notifications and act on friend requests and invites to pay.
    /// </summary>
    public interface INotificationsServiceProvider
    {
        /// <summary>
        /// Service to accept or cancel friend requests
        /// </summary>
        IFriendRequestService FriendRequestService { get; }

        /// <summary>
        /// Service to talk to currently authenticated user
        /// </summary>
        IAuthenticationService AuthenticationService { get; }

        /// <summary>
        /// Service to be able to show member photos
        /// </summary>
        IBitmapPhotoRepository BitmapPhotoRepository { get; }

        /// <summary>
        /// Service to accept, decline or auto-decline invites to pay
        /// </summary>
        IInvitePlayService InvitePlayService { get; }
    }

    public interface INotificationItemsViewManager : IBaseSocialViewManager
    {
        void OnApiErrorMessage(string message);

        void OnErrorMessage(string message);
        
        /// <summary>
        /// The login action and texts are supplied by the view model so the view can show a sign-in
        /// prompt without knowing how login works.
        /// </summary>
        void OnUserNotAuthenticatedError(Action showLoginAction, string notificationsLoginTitle, string notificationsLoginSubTitle, string notificationsLoginBtn);
        
        void OnFindFriendsClicked();
        
        /// <summary>
        /// Ids are int here while other callbacks use long reservation ids.
        /// </summary>
        void OnAcceptInviteToPay(int facilityId, int primaryReservationId);
        
        void OnNotificationResult(List<NotificationItem> list, bool loadingMore);

        void ShowCourseDetails(int facilityId, string facilityName);

        void ShowProfile(long profileId);

        void ShowLogin();
        
        void ShowAcceptedInvitePopUp(ReservationInviteDetail inviteDetail);
        
        void ShowReservationDetails(long reservationId, bool isSplitPayment);

        /// <summary>
        /// One callback covers both outcomes; error tells the view whether message is a failure or
        /// a confirmation.
        /// </summary>
        void OnFriendRequestAccepted(string message, bool error);
    }
}
