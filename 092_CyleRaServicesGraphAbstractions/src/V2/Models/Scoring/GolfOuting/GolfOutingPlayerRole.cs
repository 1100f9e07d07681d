/*
 * Roles in a golf outing, one byte wide: Admin is 1, Player is 2.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public enum GolfOutingPlayerRole : byte
	{
        [EnumMember]
        Admin = 1,
		[EnumMember]
		Player = 2
	}
}
