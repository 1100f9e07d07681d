using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite
{
    /// <summary>
    /// CompetitionInvite
    /// </summary>
    [DataContract]
    public class CompetitionInvite : InviteBase
    {
        /// <summary>
        /// Competition Summary
        /// </summary>
        [DataMember]
        public CompetitionSummary CompetitionSummary { get; set; }        
    }
}
