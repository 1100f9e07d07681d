/*
 * An invite built on InviteBase that also carries the full outing detail. Both are serialized as
 * one contract.
 */
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public class GolfOutingInvite : InviteBase
    {
        [DataMember]
        public GolfOutingDetail GolfOutingDetail { get; set; }
    }
}
