/*
 * Golf outing states from Draft, 1, to Completed, 4; 0 names none of them.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public enum GolfOutingStatus
	{
		[EnumMember]
		Draft = 1,
		[EnumMember]
		Open = 2,
		[EnumMember]
		Cancelled = 3,
		[EnumMember]
		Completed = 4
	}
}
