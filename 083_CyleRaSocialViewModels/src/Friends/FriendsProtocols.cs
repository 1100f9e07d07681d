using System;
using System.Collections.Generic;

using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Base;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;
using Cylera.Social.Services;

namespace CyleRa.Social.ViewModels.Friends
{
    /// <summary>
    /// Status of each friend item.
    /// Default: Initial state
    /// Adding: When clicking add friend action
    /// Selected: When action is sucessfull
    /// </summary>
    public enum FriendItemStatus
    {
        /// <summary>
        /// Items move from Default to Adding on the add action and to Selected only once it
        /// succeeds.
        /// </summary>
        Default,
        Adding, 
        Selected,
        Received,
        Sent,
        InviteByEmail,
        None = Default,
        SendRequest = Adding,
        Friend = Selected
    }

    /// <summary>
    /// Represents a single friend item
    /// that can be cast by the specific ui implementation
    /// </summary>
	public interface IFriendInviteStatusItem
    {
        IBitmapPhotoRepository BitmapPhotoRepository { get; }

        string FullName { get; }

        string FullNameInitials { get; }

        string UserImageUrl { get; }

        string FormattedLocation { get; }

        /// <summary>
        /// Null when the member has no invite status for the reservation.
        /// </summary>
        ReservationInviteStatus? InviteStatus { get; }

        bool IsSelecting { get; }

        /// <summary>
        /// True when the invite goes to an email address rather than a member profile, so no
        /// profile may exist.
        /// </summary>
        bool IsByEmail { get; }

        void ShowFriendDetails();

        /// <summary>
        /// Invoke default action        
        /// </summary>
        void InvokeMainAction();

        /// <summary>
        /// Invoke action when clicking on user image or name
        /// </summary>
        void ShowFriendProfile();
    }

    /// <summary>
    /// Required services to be able to host the Find Friends flow
    /// </summary>
    public interface IFriendsServiceProvider
    {
        /// <summary>
        /// Service to handle social profile data, including searching for friends
        /// </summary>
        CyleRa.Social.Services.ISocialProfileService SocialProfileService { get; }
        
        /// <summary>
        /// Service to accept or cancel friend requests
        /// </summary>
        IFriendRequestService FriendRequestService { get; }
        
        /// <summary>
        /// Service to invoke or cancel an invitation to play
        /// </summary>
        IInvitePlayService InvitePlayService { get; }
        
        /// <summary>
        /// Service to talk to currently authenticated user
        /// </summary>
        IAuthenticationService AuthenticationService { get; }
        
        /// <summary>
        /// Service to be able to show member photos
        /// </summary>
        IBitmapPhotoRepository BitmapPhotoRepository { get; }
    }

    /// <summary>
    /// Required services to be able to host the friends status include flow
    /// </summary>
    public interface IFriendsStatusIncludeServiceProvider
    {
        /// <summary>
        /// Service to invoke or cancel an invitation to play
        /// </summary>
        IInvitePlayService InvitePlayService { get; }

        /// <summary>
        /// Service to talk to currently authenticated user
        /// </summary>
        IAuthenticationService AuthenticationService { get; }

        /// <summary>
        /// Service to be able to show member photos
        /// </summary>
        IBitmapPhotoRepository BitmapPhotoRepository { get; }
    }

    /// <summary>
    /// Required methods to be able to show any friends status include page
    /// </summary>
    public interface IFriendsStatusIncludeViewManager : IBaseSocialViewManager
    {
        /// <summary>
        /// The reservation whose invites this page shows and changes.
        /// </summary>
        long ReservationId { get; }

        int InviteBeforeHours { get; }

        int InvitesQueryCount { get; }

        int MaxInvitesCount { get; }

        bool IsAllowedToShowAutoPopUp { get; }

        /// <summary>
        /// Set-only: the view model hands the view a callback to run when a cell needs refreshing.
        /// </summary>
        Action RefreshCellAction { set; }

        void OnErrorMessage(string message);

        void OnResult();

        void OnUserNotAuthenticatedError();

        /// <summary>
        /// The view decides how to open invite editing; isUserInteracting separates a user tap from
        /// an automatic call.
        /// </summary>
        void ViewOrModifyInvites(bool isSplitPayment, long reservationId, bool isUserInteracting);

        void ShowFindFriends();

        void ShowProfile(ProfileDetails profile);

        void ShowItemDetails(FriendDetailPopUp popUp);

        void ShowHowItWorks();

        void ShowWriteReview(long courseId, long reviewId);
    }

    /// <summary>
    /// Required methods to be able to show any Find Friends related ui experiences.
    /// </summary>
    public interface IFriendsViewManager : IBaseSocialViewManager
    {
        /// <summary>
        /// The reservation that selected friends are invited to.
        /// </summary>
        long ReservationId { get; }

        /// <summary>
        /// Upper bound on how many friends can be selected; reaching it is reported through
        /// OnSelectedItemsFull.
        /// </summary>
        int SelectionMaxCount { get; }

        int ResultsPerPage { get; }

        long? FriendProfileId { get; }

        bool IsViewVisible { get; }

        bool IsSplitPayment { get; }

        void OnApiErrorMessage(string message);

        void OnErrorMessage(string message);

        /// <summary>
        /// btnText is the label for the save button matching the current selection.
        /// </summary>
        void OnResult(IList<FriendItem> list, bool loadingMore, string btnText);

        void OnUserNotAuthenticatedError();

        void ShowProfile(ProfileDetails profile);

        /// <summary>
        /// The index refers to the position in the list last delivered through OnResult.
        /// </summary>
        void UpdateCheckedItemStatus(int index);

        void OnSelectedItemsFull();

        void RefreshSelectedItems();

        void IsBusyFullscreen(bool isBusy);

        void IsBusySpinner(bool isBusy);

        void OnErrorAlertMessage(string message);

        void ShowSuccessMessage(string message);

        void SetSaveBtnEnable(bool enable);

        void SetSaveBtnVisibility(bool show);

        void ShowErrorCantSelect(string message);

        void SetToobarVisibility(bool show);

        void ShowItemDetails(FriendDetailPopUp item);

        void ShowFindFriends();
    }
}
