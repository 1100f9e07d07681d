using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
	/// <summary>
	/// Overall state of a stroke play challenge stake, ending in either Cancelled or PaidOut.
	/// </summary>
	[DataContract]
    public enum ChallengeStakeStatus
    {
        /// <summary>
        /// A pending status indicates the stroke play challenge stake is still active and not complete.
        /// </summary>
        [EnumMember]
        Pending = 1,

        /// <summary>
        /// A cancelled status indicates the stroke play challenge stake was cancelled.
        /// </summary>
        [EnumMember]
        Cancelled = 2,

        /// <summary>
        /// A paid out status indicates the stroke play challenge has been completed and winnings have been redistributed.
        /// </summary>
        [EnumMember]
        PaidOut = 3
    }
}
