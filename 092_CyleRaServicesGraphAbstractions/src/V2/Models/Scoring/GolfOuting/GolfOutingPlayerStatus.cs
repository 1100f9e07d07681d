/*
 * Invite states of a golf outing player, one byte wide, numbered 1 to 4; 0 names none.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public enum GolfOutingPlayerStatus : byte
	{
		[EnumMember]
		InvitePending = 1,
		[EnumMember]
		InviteAccepted = 2,
		[EnumMember]
		InviteDeclined = 3,
        [EnumMember]
		InviteRevoked = 4
	}
}
