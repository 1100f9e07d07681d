using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges
{
    /// <summary>
    /// Kinds of money movement recorded against a challenge stake.
    /// </summary>
    [DataContract]
    public enum ChallengeStakeLedgerEntryType
    {
        /// <summary>
        /// A buy in ledger entry type.
        /// </summary>
        [EnumMember]
        BuyIn = 1,
        /// <summary>
        /// A payout ledgre entry type.
        /// </summary>
        [EnumMember]
        PayOut = 2,

        /// <summary>
        /// A cancellation ledger entry type.
        /// </summary>
        [EnumMember]
        Cancellation = 3
    }
}
