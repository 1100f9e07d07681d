using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// A nested model in <see cref="CreateSideGameRequest"/> for creating a challenge and associated stakes
    /// for a specific recipient
    /// </summary>
    [DataContract]
    public class CreateSideGameChallengeStakeRequest
    {
        /// <summary>
        ///     The identifier for the PlayerRoundCustomerAssociation that this challenge was created for
        /// </summary>
        [DataMember]
        public long ReferenceId { get; set; }

        /// <summary>
        ///     Buy in amount that was placed for the challenge by the challenger.
        /// </summary>
        [DataMember]
        public decimal BuyInAmount { get; set; }
    }
}
