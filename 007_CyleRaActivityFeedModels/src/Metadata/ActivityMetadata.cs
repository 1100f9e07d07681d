/*
 * Optional detail payloads attached to a feed entry, one class per kind of activity: review,
 * friend request, reservation, invite, reward and score. ActivityMetadata holds one slot for each
 * kind. Newtonsoft omits any null slot when writing JSON, so a serialized entry shows only the
 * kinds that were filled in.
 */
using System;
using Newtonsoft.Json;

namespace CyleRa.ActivityFeed.Models.Metadata
{
    public class FacilityReviewActivityMetadata
    {
        public MemberActivityMetadata Member { get; set; }

        public FacilityActivityMetadata Facility { get; set; }

        /// <summary>
        /// Decimal keeps fractional ratings such as 4.5 exactly.
        /// </summary>
        public decimal Rating { get; set; }
    }

    public class FriendRequestActivityMetadata
    {
        public MemberActivityMetadata Subject { get; set; }

        public MemberActivityMetadata Target { get; set; }
    }

    public class ReservationActivityMetadata
    {
        public MemberActivityMetadata Member { get; set; }

        public FacilityActivityMetadata Facility { get; set; }

        public DateTime PlayDate { get; set; }
    }

    public class ReservationInviteActivityMetadata
    {
        public MemberActivityMetadata Subject { get; set; }

        public MemberActivityMetadata Target { get; set; }

        public FacilityActivityMetadata Facility { get; set; }

        public DateTime PlayDate { get; set; }

        public bool HasReservationGroup { get; set; }

        /// <summary>
        /// Nullable, so invite metadata can be built without a reservation id.
        /// </summary>
        public int? ReservationId { get; set; }
    }

    public class RewardActivityMetadata
    {
        public MemberActivityMetadata Member { get; set; }

        public string RewardDescription { get; set; }
    }

    public class ScoreActivityMetadata
    {
        public MemberActivityMetadata Member { get; set; }

        public FacilityActivityMetadata Facility { get; set; }

        public int Score { get; set; }
    }

    /// <summary>
    /// Nothing here limits how many slots are set; each non-null slot is written and each null slot
    /// is left out of the JSON.
    /// </summary>
    public class ActivityMetadata
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FriendRequestActivityMetadata FriendRequestMetadata { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FacilityReviewActivityMetadata FacilityReviewMetadata { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReservationActivityMetadata ReservationMetadata { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReservationInviteActivityMetadata ReservationInviteMetadata { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public RewardActivityMetadata RewardMetadata { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ScoreActivityMetadata ScoreMetadata { get; set; }
    }
}
