/*
 * Incoming request shapes for recording each kind of activity. Each one inherits an optional
 * activity time and carries the source object's integer id and member actors. Newtonsoft's
 * StringEnumConverter reads and writes the invite, friend request and reservation action enums by
 * name, so JSON carries "Accept" rather than 2. These numbers differ from
 * ActivityStreamItemActionType's: Accept is 2 here but 1 there. Mapping between the enums
 * therefore has to go by name or an explicit table, not by casting.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace CyleRa.ActivityFeed.Models
{
    public class BaseActivityRequest
    {
        [Description("Date and time that the activity occurred.")]
        public DateTime? ActivityTime { get; set; }
    }

    public class ReservationInviteActivityRequest : BaseActivityRequest
    {
        public int ReservationInviteId { get; set; }

        public ActivityMemberActor Inviter { get; set; }

        public ActivityMemberActor Invitee { get; set; }

        public ActivityFacilityActor Facility { get; set; }

        public DateTime PlayDate { get; set; }

        public bool HasReservationGroup { get; set; }

        public int? ReservationId { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ReservationInviteActivityAction Action { get; set; }
    }

    /// <summary>
    /// Values start at 1, so an Action missing from JSON deserializes to 0, which matches no named
    /// member.
    /// </summary>
    public enum ReservationInviteActivityAction
    {
        Send = 1,

        Accept = 2,

        /// <summary>
        /// The item action enum has no Reject member; its closest name is Decline.
        /// </summary>
        Reject = 3,

        Revoke = 4,

        Cancel = 5,

        Expire = 6,

        Full = 7
    }

    public class FriendRequestActivityRequest : BaseActivityRequest
    {
        /// <summary>
        /// Validation treats any int, including 0, as present, because a non-nullable value is
        /// never null.
        /// </summary>
        [Required]
        [Description("Id of the friend request object in Social API")]
        public int FriendRequestId { get; set; }

        [Required]
        public ActivityMemberActor Inviter { get; set; }

        [Required]
        public ActivityMemberActor Invitee { get; set; }

        [Required]
        [Description("Action of the friend request - send, accept, reject")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FriendRequestActivityAction Action { get; set; }
    }

    /// <summary>
    /// Has only three actions, compared with seven for invites; Reject again has no same-named item
    /// action.
    /// </summary>
    public enum FriendRequestActivityAction
    {
        Send = 1,
        Accept = 2,
        Reject = 3
    }

    public class ScoreActivityRequest : BaseActivityRequest
    {
        public int ScoreId { get; set; }

        public ActivityMemberActor Member { get; set; }

        public ActivityFacilityActor Facility { get; set; }

        /// <summary>
        /// Same int type as the score metadata's Score.
        /// </summary>
        public int Score { get; set; }
    }

    public class RewardActivityRequest : BaseActivityRequest
    {
        public int RewardId { get; set; }

        public ActivityMemberActor Member { get; set; }

        public string RewardDescription { get; set; }
    }

    public class ReservationActivityRequest : BaseActivityRequest
    {
        public int ReservationId { get; set; }

        public ActivityMemberActor Member { get; set; }

        public ActivityFacilityActor Facility { get; set; }

        public DateTime PlayDate { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ReservationActivityAction Action { get; set; }
    }

    /// <summary>
    /// Book, Modify and Cancel are 1 to 3 here but 8 to 10 in the item action enum.
    /// </summary>
    public enum ReservationActivityAction
    {
        Book = 1,
        Modify = 2,
        Cancel = 3
    }

    public class FacilityReviewActivityRequest : BaseActivityRequest
    {
        public int ReviewId { get; set; }

        public ActivityMemberActor Member { get; set; }

        public ActivityFacilityActor Facility { get; set; }

        /// <summary>
        /// Decimal, matching the review metadata's Rating type.
        /// </summary>
        public decimal Rating { get; set; }
    }
}
