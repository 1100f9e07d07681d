using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Invite
{
    /// <summary>
    /// Values are shared by aliases: Competition and CompeteCompetition are both 1, and
    /// GroupScoring and CompeteGroupScoring are both 2. Changing either side of a pair changes both
    /// meanings on the wire.
    /// </summary>
    [DataContract]
    public enum InviteType
    {
        [EnumMember]
        Unknown = 0,
        
        [EnumMember]
        [Obsolete]

        // Obsolete since it is ambiguious if the competition is regarding the GroupScoring portion or the Golf Outing portion
        // Please use CompeteCompetition or CompeteGroupScoring
        // Kept for hitory reference
        Competition = 1,

        
        [EnumMember]
        CompeteCompetition = 1,
        [EnumMember]
        CompeteGroupScoring = 2,


        [EnumMember]
        [Obsolete] // Use CompeteGroupScoring instead
        GroupScoring = 2,

        /// <summary>
        /// Value 3 is used only by this member.
        /// </summary>
        [EnumMember]
        CompeteGolfOuting = 3,

        // Names the app uses for the members above.
        [EnumMember]
        CompetitionInvite = CompeteCompetition,
        [EnumMember]
        SharedScorecardInvite = CompeteGroupScoring
    }
}
