/*
 * Wraps one friend request as a notification row. Display properties derive the inviter's name,
 * initials, location, avatar link and age from the request each time they are read. The Accept,
 * Reject and ShowProfile commands forward ids to callbacks supplied at construction. The row keeps
 * no state beyond its constructor arguments, and a missing callback makes its command do nothing.
 */
using Cylera.Social.Model;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Utils;
using System;

namespace CyleRa.Social.ViewModels.Notifications
{
    public class FriendRequestNotificationItem : NotificationItem
	{
		public FriendRequest FriendRequest { get; }

		/// <summary>
		/// Yields null instead of formatting when the request or its inviter profile is absent.
		/// </summary>
		public string FullName => FriendRequest?.InviterProfile == null ? null : FormattedTextHelper.FormatFullName(FriendRequest.InviterProfile);

		public string FullNameInitials => FriendRequest?.InviterProfile == null ? null : FormattedTextHelper.FormatNameInitials(FriendRequest.InviterProfile);

		public string Location => FriendRequest?.InviterProfile?.Location == null ? null : FormattedTextHelper.FormatLocation(FriendRequest.InviterProfile.Location);

		/// <summary>
		/// Uses the shared relative-time formatter, so a request created three hours ago reads
		/// "3h".
		/// </summary>
		public string TimeAgo => FormatTime(FriendRequest.CreatedDate);

		public string UserImageUrl => BitmapPhotoRepository?.GetPhotoWebUrl(FriendRequest?.InviterProfile?.AvatarUrl);

        public IBitmapPhotoRepository BitmapPhotoRepository { get; }
        
        protected Action<long> ShowProfileAction { get; }
        protected Action<long> AcceptAction { get; }
        protected Action<long> RejectAction { get; }
        
        public FriendRequestNotificationItem(FriendRequest friendRequest, Action<long> showProfileAction,
            Action<long> acceptAction, Action<long> rejectAction, IBitmapPhotoRepository bitmapPhotoRepository)
        {
            ShowProfileAction = showProfileAction;

            FriendRequest = friendRequest;
            AcceptAction = acceptAction;
            RejectAction = rejectAction;
            BitmapPhotoRepository = bitmapPhotoRepository;
        }
        
        public virtual void Accept()
        {
            AcceptAction?.Invoke(FriendRequest.FriendRequestId);
        }
        
        public virtual void Reject()
        {
            RejectAction?.Invoke(FriendRequest.FriendRequestId);
        }
        
		public virtual void ShowProfile()
        {
            // A missing inviter profile sends profile id 0 to the callback instead of skipping the
            // call.
            ShowProfileAction?.Invoke(FriendRequest?.InviterProfile?.ProfileId ?? 0);
        }
    }
}
