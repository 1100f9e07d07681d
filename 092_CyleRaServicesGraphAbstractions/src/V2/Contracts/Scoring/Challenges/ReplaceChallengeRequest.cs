using Golf.Abstractions.Models.Money;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring.Challenges
{
    /// <summary>
    /// A request to replace a challenge with new stakes and invitees - similar to an 'edit'.
    /// </summary>
    [DataContract]
    public class ReplaceChallengeRequest
    {
        /// <summary>
        /// The unique identifier of the challenge to replace
        /// </summary>
        [DataMember]
        public int ChallengeId { get; set; }

        /// <summary>
        /// The title used to name this challenge which will be presented along side any related side game events
        /// </summary>
        /// <example>$5 Skins</example>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// The identifier for currency used by this challenge.
        /// </summary>
        [DataMember]
        public CurrencyCode CurrencyCode { get; set; }

        /// <summary>
        /// These stakes take the place of the challenge's current ones as a whole.
        /// </summary>
        [DataMember]
        public List<CasualPlaySideGameChallengeStake> Stakes { get; set; }

        /// <summary>
        /// Invitees are identified by customer Guid, unlike the long reference IDs used when
        /// creating stakes.
        /// </summary>
        [DataMember]
        public List<Guid> InviteeCustomerIds { get; set; }

        /// <summary>
        /// Left unset, this is false.
        /// </summary>
        [DataMember]
        public bool ExcludeGuests { get; set; }
    }
}
