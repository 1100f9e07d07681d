using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{

    /// <summary>
    /// Kind of challenge, with casual-play side games as the only current value.
    /// </summary>
    [DataContract]
    public enum ChallengeType
    {
        /// <summary>
        /// A stroke play side game challenge.
        /// </summary>
        [EnumMember]
        CasualPlaySideGame = 1
    }
}
