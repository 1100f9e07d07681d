/*
 * One search-result row: it wraps a profile, derives display strings from it, and chooses the
 * action the row offers. The action type comes from the profile's relationship to the current
 * user. SendFriendRequest and SelectItem forward to callbacks supplied by the creator, and sending
 * also switches the row to Pending.
 */
using System;
using CyleRa.Social.Media;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.SearchFriend
{
    public class SearchItem
    {
        public ProfileDetails ProfileDetails { get; }
        public IBitmapPhotoRepository BitmapPhotoRepository { get; }
        /// <summary>
        /// These strings are computed on each access and are null when there is no profile.
        /// Location is also null when the profile has no location.
        /// </summary>
        public string FullName => ProfileDetails == null ? null : FormattedTextHelper.FormatFullName(ProfileDetails, false);
        public string FullNameInitials => ProfileDetails == null ? null : FormattedTextHelper.FormatNameInitials(ProfileDetails);
        public string Location => ProfileDetails?.Location == null ? null : FormattedTextHelper.FormatLocation(ProfileDetails.Location);
        public SearchItemActionType Type { get; protected set; }
        /// <summary>
        /// Null when there is no repository. A missing profile passes a null avatar URL to the
        /// repository.
        /// </summary>
        public string UserImageUrl => BitmapPhotoRepository?.GetPhotoWebUrl(ProfileDetails?.AvatarUrl);
        protected Action SendFriendRequestAction { get; }
        protected Action SelectItemAction { get; }

        public SearchItem(ProfileDetails profileDetails, long? userProfileId,
            IBitmapPhotoRepository bitmapPhotoRepository,
            Action sendFriendRequestAction,
            Action selectItemAction
        )
        {
            ProfileDetails = profileDetails;
            SelectItemAction = selectItemAction;
            BitmapPhotoRepository = bitmapPhotoRepository;
            SendFriendRequestAction = sendFriendRequestAction;

            // Matching the user's own id gives Details. With no profile and a null user id both
            // sides are null, so an EmptySearchItem also gets Details here.
            if (ProfileDetails?.ProfileId == userProfileId)
            {
                Type = SearchItemActionType.Details;
            }
            else if (ProfileDetails?.Relationship?.Type == ProfileRelationshipType.NotFollowingNotFriends)
            {
                // Only profiles that are neither followed nor friends offer a friend request.
                Type = SearchItemActionType.FriendRequest;
            }
            else if (ProfileDetails?.Relationship?.Type == ProfileRelationshipType.Unconfirmed ||
                     ProfileDetails?.Relationship?.Type == ProfileRelationshipType.FriendRequestSent)
            {
                // Both a received unconfirmed request and a request already sent show as pending.
                Type = SearchItemActionType.Pending;
            }
            else if (ProfileDetails?.Relationship?.Type == ProfileRelationshipType.Confirmed)
            {
                Type = SearchItemActionType.Details;
            }
            else
            {
                // Any other or missing relationship falls back to Details, the same as Confirmed.
                Type = SearchItemActionType.Details;
            }
        }

        public virtual void SendFriendRequest()
        {
            // The row becomes Pending before the callback runs, and it stays Pending even when no
            // callback was supplied.
            Type = SearchItemActionType.Pending;
            SendFriendRequestAction?.Invoke();
        }

        public void SelectItem()
        {
            SelectItemAction?.Invoke();
        }        
    }
}
