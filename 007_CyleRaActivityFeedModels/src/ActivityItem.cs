/*
 * Describes one component of a feed entry as a type plus id, together with the enums that classify
 * actions and component kinds.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace CyleRa.ActivityFeed.Models
{
    public class ActivityStreamItemComponent
    {
        [Required]
        public string Id { get; set; }

        [Required]
        [JsonProperty("type")]
        public ActivityStreamItemComponentType ActivityItemType { get; set; }

        public override string ToString()
        {
            // Yields "reservation:17" for a Reservation component with Id "17".
            return $"{ActivityItemType.ToString().ToLower()}:{Id}";
        }
    }

    /// <summary>
    /// Newtonsoft writes this enum as its number unless configured otherwise. The explicit values
    /// do not follow declaration order (Send is 4, Review is 5), so each value must stay fixed.
    /// </summary>
    public enum ActivityStreamItemActionType
    {
        Unknown = -1,

        // General Actions
        Post = 0,
        Send = 4,
        Accept = 1,
        Decline = 2,
        Revoke = 3,

        // Domain Actions
        Score = 6,
        Reward = 7,
        Review = 5,

        Book = 8,
        Cancel = 9,
        Modify = 10,

        Full = 11,
        Expire = 12
    }

    public enum ActivityStreamItemComponentType
    {
        Unknown = -1,

        User = 1,

        Facility = 2,

        Reservation = 3,

        Review = 4,

        Scorecard = 5,

        ReservationInvite = 6,

        FriendRequest = 7,

        Reward = 8
    }
}
