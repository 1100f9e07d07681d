/*
 * Turns activity stream items into feed entries by sending each item to a builder for its
 * component type: friend requests, reservation invites, reservations or rewards. Each builder
 * reads the metadata for its kind and returns null when a required part is missing or the action
 * is not one it renders. Otherwise it fills the title, body text, hyperlink spans and deep-link
 * destinations. The two request builders share one rule: comparing the current profile id with the
 * target's id decides whose profile is shown and which strings are used. Invite and reservation
 * dates go through one shared formatter.
 */
using System.Collections.Generic;

using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;

using Cylera.Social.Model;

using CyleRa.ActivityFeed.Models;
using CyleRa.ActivityFeed.Models.Metadata;
using CyleRa.Mobile.Util.DeepLinks;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util
{
    public static class ActivityFeedUtil
    {
        /// <summary>
        /// Returns null, not an empty list, when there is no input. Once there is input, the result
        /// is a list in input order, possibly empty. An item is dropped when its Object is null,
        /// when its component type is none of the four handled, or when its builder returns null.
        /// Only the two request builders need socialProfileId.
        /// </summary>
        public static IList<ActivityFeedItem> ToActivityFeedItems(string socialProfileId, IList<ActivityStreamItem> streamItems)
        {
            // A null list counts as zero items here, so a null list and an empty list both produce
            // null.
            if ((streamItems?.Count ?? 0) == 0)
            {
                return null;
            }

            var result = new List<ActivityFeedItem>();

            foreach (var streamItem in streamItems)
            {
                // Object supplies the component type read next, so skipping here keeps the switch
                // from dereferencing null.
                if (streamItem.Object == null)
                {
                    continue;
                }

                ActivityFeedItem item = null;

                // There is no default case, so any other component type leaves item null and the
                // entry is skipped below.
                switch (streamItem.Object.ActivityItemType)
                {
                    case ActivityStreamItemComponentType.FriendRequest:
                        item = TryGetFriendRequestActivityItem(socialProfileId, streamItem);
                        break;

                    case ActivityStreamItemComponentType.ReservationInvite:
                        item = TryGetReservationInviteActivityItem(socialProfileId, streamItem);
                        break;

                    case ActivityStreamItemComponentType.Reservation:
                        item = TryGetReservationActivityItem(streamItem);
                        break;

                    case ActivityStreamItemComponentType.Reward:
                        item = TryGetRewardEarnedActivityItem(streamItem);
                        break;
                }

                if (item != null)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a friend-request entry, or returns null when the metadata, its target or its
        /// subject is missing, or when the action is not Send, Accept or Decline. The null can come
        /// after the item is partly filled, and the partial item is then discarded.
        /// </summary>
        private static FriendRequestActivityItem TryGetFriendRequestActivityItem(string socialProfileId, ActivityStreamItem streamItem)
        {
            var metadata = streamItem?.Metadata?.FriendRequestMetadata;
            var target = metadata?.Target;
            var subject = metadata?.Subject;

            if (metadata == null ||
                target == null ||
                subject == null)
            {
                return null;
            }

            var item = new FriendRequestActivityItem()
            {
                SourceObject = streamItem
            };

            // string.Equals compares ordinally and case-sensitively against the text of the target
            // id. A null socialProfileId never matches, so such a request falls into the FromMe
            // branch and shows the target.
            if (string.Equals(socialProfileId, target.Id.ToString()))
            {
                // the current user is the request IN recipient, so set the other individual as the profile to load
                item.Profile = new ProfileBase()
                {
                    ProfileId = subject.Id,
                    FirstName = subject.FirstName,
                    LastName = subject.LastName,
                    AvatarUrl = subject.AvatarUrl
                };
                item.RequestType = ActivityRequestType.FromThem;
            }
            else
            {
                // the current user is the request OUT sender, so use the recipient as the profile to load
                item.Profile = new ProfileBase()
                {
                    ProfileId = target.Id,
                    FirstName = target.FirstName,
                    LastName = target.LastName,
                    AvatarUrl = target.AvatarUrl
                };
                item.RequestType = ActivityRequestType.FromMe;
            }

            // Both values come from the profile chosen above: the names "jane" and "DOE" give
            // "Jane Doe", and the link points at that person's public profile.
            var name = ResourceUtil.GetName(item.Profile.FirstName, item.Profile.LastName);
            var destinationUrl = GnDeepLinkUtil.GetPublicProfileUrl(item.Profile.ProfileId.ToString());

            // RequestType was set to FromMe or FromThem just above, so exactly one outer case
            // runs, and the inner switch on the action picks the strings.
            switch (item.RequestType)
            {
                case ActivityRequestType.FromMe:
                    switch (streamItem.Action)
                    {
                        case ActivityStreamItemActionType.Send:
                            item.TitleText = Resource.FriendRequestTitleSent;
                            item.BodyText = string.Format(Resource.FriendRequestBodySentFormat, name);
                            break;

                        case ActivityStreamItemActionType.Accept:
                            item.TitleText = Resource.FriendRequestTitleAccepted;
                            // These body formats read "You accepted {0} friend request", so the
                            // name is made possessive: "Jane Doe" becomes "Jane Doe's" and "Chris"
                            // becomes "Chris'".
                            item.BodyText = string.Format(Resource.FriendRequestBodyYouAcceptedFormat, name.ToPossessive());
                            break;

                        case ActivityStreamItemActionType.Decline:
                            item.TitleText = Resource.FriendRequestTitleDeclined;
                            item.BodyText = string.Format(Resource.FriendRequestBodyYouDeclinedFormat, name.ToPossessive());
                            break;

                        // Any other action, such as Revoke or Cancel, drops the entry.
                        default:
                            return null;
                    }
                    break;

                case ActivityRequestType.FromThem:
                    switch (streamItem.Action)
                    {
                        case ActivityStreamItemActionType.Send:
                            item.TitleText = Resource.FriendRequestTitleReceived;
                            item.BodyText = string.Format(Resource.FriendRequestBodyReceivedFormat, name);
                            break;

                        case ActivityStreamItemActionType.Accept:
                            item.TitleText = Resource.FriendRequestTitleAccepted;
                            item.BodyText = string.Format(Resource.FriendRequestBodyTheyAcceptedFormat, name);
                            break;

                        case ActivityStreamItemActionType.Decline:
                            item.TitleText = Resource.FriendRequestTitleDeclined;
                            item.BodyText = string.Format(Resource.FriendRequestBodyTheyDeclinedFormat, name);
                            break;

                        default:
                            return null;
                    }
                    break;
            }

            // The span's Text is the same name string that was formatted into BodyText, which
            // pairs that part of the body with the profile link.
            item.BodyTextAttributes =
                new List<TextAttribute>()
                {
                    new HyperlinkTextAttribute()
                    {
                        Text = name,
                        DestinationUrl = destinationUrl
                    }
                };

            // The entry as a whole opens the same profile link as the name span.
            item.DestinationUrl = destinationUrl;

            return item;
        }

        /// <summary>
        /// Builds an invite entry, or returns null when the metadata, target, subject or facility
        /// is missing, or when the action is not Send, Accept, Decline, Revoke or Cancel. The
        /// profile and direction are chosen just as for friend requests, and then the facility and
        /// play date are added.
        /// </summary>
        private static ReservationInviteActivityItem TryGetReservationInviteActivityItem(string socialProfileId, ActivityStreamItem streamItem)
        {
            var metadata = streamItem?.Metadata?.ReservationInviteMetadata;
            var target = metadata?.Target;
            var subject = metadata?.Subject;
            var facility = metadata?.Facility;

            if (metadata == null ||
                target == null ||
                subject == null ||
                facility == null)
            {
                return null;
            }

            var item = new ReservationInviteActivityItem()
            {
                SourceObject = streamItem
            };

            if (string.Equals(socialProfileId, target.Id.ToString()))
            {
                // the current user is the request IN recipient, so set the other individual as the profile to load
                item.Profile = new ProfileBase()
                {
                    ProfileId = subject.Id,
                    FirstName = subject.FirstName,
                    LastName = subject.LastName,
                    AvatarUrl = subject.AvatarUrl
                };
                item.RequestType = ActivityRequestType.FromThem;
            }
            else
            {
                // the current user is the request OUT sender, so use the recipient as the profile to load
                item.Profile = new ProfileBase()
                {
                    ProfileId = target.Id,
                    FirstName = target.FirstName,
                    LastName = target.LastName,
                    AvatarUrl = target.AvatarUrl
                };
                item.RequestType = ActivityRequestType.FromMe;
            }

            // Formatted once and reused both in the body text and in PlayDate.
            var playDate = GetDateTimeTextString(metadata.PlayDate);
            var name = ResourceUtil.GetName(item.Profile.FirstName, item.Profile.LastName);
            var profileDestinationUrl = GnDeepLinkUtil.GetPublicProfileUrl(item.Profile.ProfileId.ToString());
            var facilityId = facility.Id;
            var facilityName = facility.Name;
            var facilityDestinationUrl = GnDeepLinkUtil.GetFacilityUrl(facilityId.ToString());
            var reservationDestinationUrl = GnDeepLinkUtil.GetReservationInviteUrl(item.ReservationInviteId);
            // isSplitPayment picks between the split-cost strings and the plain-play strings in
            // every case below. The split-pay titles copy the plain titles, so only the body text
            // differs between the two.
            var isSplitPayment = item.IsSplitPayment;

            switch (item.RequestType)
            {
                case ActivityRequestType.FromMe:
                    switch (streamItem.Action)
                    {
                        case ActivityStreamItemActionType.Send:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleSent : Resource.InvitePlayTitleSent;
                            // The arguments fill {0} with the name, {1} with the facility name and
                            // {2} with the play date text, the order most invite bodies use.
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodySentFormat : Resource.InvitePlayBodySentFormat, name, facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Accept:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleAccepted : Resource.InvitePlayTitleAccepted;
                            // The name is made possessive again, for "You accepted {0} invite
                            // ...".
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyYouAcceptedFormat : Resource.InvitePlayBodyYouAcceptedFormat, name.ToPossessive(), facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Decline:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleDeclined : Resource.InvitePlayTitleDeclined;
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyYouDeclinedFormat : Resource.InvitePlayBodyYouDeclinedFormat, name.ToPossessive(), facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Revoke:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleRevoked : Resource.InvitePlayTitleRevoked;
                            // Revoke uses the plain name because the template reads "You removed
                            // {0} from this round".
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyYouRevokedFormat : Resource.InvitePlayBodyYouRevokedFormat, name, facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Cancel:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleCancelled : Resource.InvitePlayTitleCancelled;
                            // The facility and date come first and the name last because the
                            // YouCancelled templates put the person in {2}. Passing them in the
                            // usual order would put the name where the facility belongs.
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyYouCancelledFormat : Resource.InvitePlayBodyYouCancelledFormat, facilityName, playDate, name);
                            break;

                        default:
                            return null;
                    }
                    break;

                case ActivityRequestType.FromThem:
                    switch (streamItem.Action)
                    {
                        case ActivityStreamItemActionType.Send:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleReceived : Resource.InvitePlayTitleReceived;
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyReceivedFormat : Resource.InvitePlayBodyReceivedFormat, name, facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Accept:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleAccepted : Resource.InvitePlayTitleAccepted;
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyTheyAcceptedFormat : Resource.InvitePlayBodyTheyAcceptedFormat, name, facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Decline:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleDeclined : Resource.InvitePlayTitleDeclined;
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyTheyDeclinedFormat : Resource.InvitePlayBodyTheyDeclinedFormat, name, facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Revoke:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleRevoked : Resource.InvitePlayTitleRevoked;
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyTheyRevokedFormat : Resource.InvitePlayBodyTheyRevokedFormat, name, facilityName, playDate);
                            break;

                        case ActivityStreamItemActionType.Cancel:
                            item.TitleText = isSplitPayment ? Resource.InviteSplitPayTitleCancelled : Resource.InvitePlayTitleCancelled;
                            item.BodyText = string.Format(isSplitPayment ? Resource.InviteSplitPayBodyTheyCancelledFormat : Resource.InvitePlayBodyTheyCancelledFormat, name, facilityName, playDate);
                            break;

                        default:
                            // Book, and any action not handled here, returns null even though the
                            // fields above were already filled.
                            return null;
                    }
                    break;
            }

            // There are two spans: the name links to the person's profile and the facility name
            // links to the facility page. Both texts appear inside BodyText, and the possessive
            // form still contains the plain name.
            item.BodyTextAttributes =
                new List<TextAttribute>()
                {
                    new HyperlinkTextAttribute()
                    {
                        Text = name,
                        DestinationUrl = profileDestinationUrl
                    },
                    new HyperlinkTextAttribute()
                    {
                        Text = facilityName,
                        DestinationUrl = facilityDestinationUrl
                    }
                };

            // The profile link goes into ProfileDestinationUrl rather than DestinationUrl, which
            // is set only in the accepted case below.
            item.ProfileDestinationUrl = profileDestinationUrl;

            item.FacilityId = facilityId;
            item.FacilityName = facilityName;
            item.FacilityPhotoUrl = facility.PhotoUrl;
            item.FacilityDestinationUrl = facilityDestinationUrl;
            item.ReviewId = facility.ReviewId;

            item.PlayDate = playDate;

            // A reservation link is set only for an accepted invite whose ReservationId is
            // non-empty, and in every other case this method leaves DestinationUrl unset. The
            // second argument is true when the current user is not the invite's target.
            if (!string.IsNullOrEmpty(item.ReservationId) &&
                streamItem.Action == ActivityStreamItemActionType.Accept)
            {
                var isMyReservation = item.RequestType == ActivityRequestType.FromMe;
                item.DestinationUrl = GnDeepLinkUtil.GetReservationUrl(item.ReservationId, isMyReservation);
            }

            return item;
        }

        /// <summary>
        /// Builds a booked-round or cancelled-round entry. It needs the metadata, the stream item's
        /// Subject and the facility to be non-null, and it takes no socialProfileId because no
        /// other person is shown.
        /// </summary>
        private static ReservationActivityItem TryGetReservationActivityItem(ActivityStreamItem streamItem)
        {
            var metadata = streamItem?.Metadata?.ReservationMetadata;
            var subject = streamItem?.Subject;
            var facility = metadata?.Facility;

            if (metadata == null ||
                subject == null ||
                facility == null)
            {
                return null;
            }

            var item = new ReservationActivityItem()
            {
                SourceObject = streamItem
            };

            // The facility fields and PlayDate are filled before the action is checked, so a
            // rejected action throws away an already filled item.
            var playDate = GetDateTimeTextString(metadata.PlayDate);

            item.FacilityId = facility.Id;
            item.FacilityName = facility.Name;
            item.FacilityPhotoUrl = facility.PhotoUrl;
            item.FacilityDestinationUrl = GnDeepLinkUtil.GetFacilityUrl(item.FacilityId.ToString());
            item.ReviewId = facility.ReviewId;

            item.PlayDate = playDate;

            var facilityName = item.FacilityName;

            // Only the Book and Cancel actions are shown; any other action drops the entry.
            switch (streamItem.Action)
            {
                case ActivityStreamItemActionType.Book:
                    item.TitleText = Resource.RoundBookedTitle;
                    item.BodyText = string.Format(Resource.RoundBookedBodyFormat, facilityName, playDate);
                    break;

                case ActivityStreamItemActionType.Cancel:
                    item.TitleText = Resource.RoundCancelledTitle;
                    item.BodyText = string.Format(Resource.RoundCancelledBodyFormat, facilityName, playDate);
                    break;

                default:
                    return null;
            }

            item.BodyTextAttributes =
                new List<TextAttribute>()
                {
                    new HyperlinkTextAttribute()
                    {
                        Text = facilityName,
                        DestinationUrl = item.FacilityDestinationUrl
                    }
                };

            // Unlike the accepted-invite case, the second argument is always false here, and the
            // link is set for both Book and Cancel.
            item.DestinationUrl = GnDeepLinkUtil.GetReservationUrl(item.ReservationId, false);

            return item;
        }

        /// <summary>
        /// Needs only RewardMetadata, because the caller has already skipped items with a null
        /// Object, so Object.Id is read from a real object. The title is fixed, and the body falls
        /// back to DefaultRewardDescription only when RewardDescription is null, so an empty
        /// description is kept.
        /// </summary>
        private static RewardEarnedActivityItem TryGetRewardEarnedActivityItem(ActivityStreamItem streamItem)
        {
            var metadata = streamItem?.Metadata?.RewardMetadata;

            if (metadata == null)
            {
                return null;
            }

            var item = new RewardEarnedActivityItem()
            {
                SourceObject = streamItem,
                RewardId = streamItem?.Object?.Id,
                TitleText = Resource.RewardEarned,
                BodyText = metadata.RewardDescription ?? Resource.DefaultRewardDescription,
                DestinationUrl = GnDeepLinkUtil.GetRewardUrl(streamItem?.Object?.Id)
            };

            return item;
        }

        /// <summary>
        /// Joins the long-style date from DateTimeUtil with a 12-hour time formatted under the
        /// current culture. For example, 15:05 gives "3:05 PM" in an English culture, which
        /// produces "date text at 3:05 PM". The word "at" is fixed, not localised.
        /// </summary>
        private static string GetDateTimeTextString(System.DateTime dateTime)
        {
            var datePart = Cylera.Mobile.Services.Common.Util.DateTimeUtil.GetDateTimeString(dateTime, Cylera.Mobile.Services.Common.Util.DateTimeUtil.Style.Long, false, false);
            var timePart = dateTime.ToString("h:mm tt");
            return string.Format("{0} at {1}", datePart, timePart);
        }
    }
}
