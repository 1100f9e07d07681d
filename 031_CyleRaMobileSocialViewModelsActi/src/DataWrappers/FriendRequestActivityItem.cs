/*
 * Feed item for a friend request; the request id comes from the source item's object, while the
 * other profile and the request's direction are set from outside.
 */
using Cylera.Social.Model;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers
{
    public class FriendRequestActivityItem : ActivityFeedItem
    {
        public string FriendRequestId
        {
            get
            {
                return SourceObject?.Object?.Id;
            }
        }

        public ActivityRequestType RequestType { get; set; }

        public ProfileBase Profile { get; set; }

        public FriendRequestActivityItem() { }
    }

    public enum ActivityRequestType
    {
        FromThem,
        FromMe
    }
}
