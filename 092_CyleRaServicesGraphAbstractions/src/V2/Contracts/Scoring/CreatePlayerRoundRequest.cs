using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// Validate runs alongside the attribute checks and only examines the guest list for
    /// conflicting identifiers.
    /// </summary>
    [DataContract]
    public class CreatePlayerRoundRequest : IValidatableObject
    {
        [DataMember]
        [Required]
        public int GolfCourseId { get; set; }

        [DataMember]
        [Required]
        public string TeeMarker { get; set; }

        [DataMember]
        public byte? TeeGroupId { get; set; }

        [DataMember]
        public float? PlayerHandicapOverride { get; set; }

        [DataMember]
        [Required]
        public DateTime TeeTimeUtc { get; set; }

        /// <summary>
        /// Percentage of handicap to apply, 0 through 100 inclusive.
        /// </summary>
        [DataMember]
        [Required]
        [Range(0, 100)]
        public byte HandicapPercentage { get; set; }

        [DataMember]
        public RoundType? RoundTypeId { get; set; }

        /// <summary>
        /// The 1 indexed hole the round started on. 0 if the round does not have a designated starting hole.
        /// </summary>
        [DataMember]
        [Range(0, 18)]
        public byte StartingHole { get; set; }

        /// <summary>
        /// List of other players who will join this round as guests
        /// </summary>
        [DataMember]
        [MaxLength(7)]
        public List<AddGuestRoundRequest> GuestRoundRequests { get; set; }

        /// <summary>
        /// (optional) The hole by hole breakdown of the round.
        /// </summary>
        [DataMember]
        public List<SetPlayerRoundHole> HoleScores { get; set; }

        /// <summary>
        /// Validate only one of the guest identifiers are specified
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // A null guest list skips the check entirely; each guest is checked separately.
            if (this.GuestRoundRequests != null)
            {
                foreach (var guestRound in this.GuestRoundRequests)
                {
                    // Counter starts over for each guest, so an error is tied to one invite. A
                    // guest with no identifiers passes here.
                    var guestIdentifiers = 0;

                    if (guestRound.FriendCustomerId.HasValue)
                    {
                        guestIdentifiers++;
                    }

                    if (guestRound.OffPlatformContactId.HasValue)
                    {
                        guestIdentifiers++;
                    }

                    // An empty email string counts as not given.
                    if (!string.IsNullOrEmpty(guestRound.EmailAddress))
                    {
                        guestIdentifiers++;
                    }

                    // A guest with both FriendCustomerId and EmailAddress counts 2 and yields one
                    // result. Several such guests yield one result each.
                    if (guestIdentifiers > 1)
                    {
                        yield return new ValidationResult($"Only one of the following can be specified for a given guest invite: FriendCustomerId, OffPlatformContactId, EmailAddress");
                    }
                }
            }
        }
    }
}
