using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{

    /// <summary>
    /// Byte-backed, and a result can be either pending or final.
    /// </summary>
    [DataContract]
    public enum ChallengeStakeResultStatus : byte
    {
        /// <summary>
        /// A pending result status
        /// </summary>
        [EnumMember]
        Pending = 1,

        /// <summary>
        /// A final result status
        /// </summary>
        [EnumMember]
        Final = 2
    }
}
