/*
 * Ordering choices for social interaction lists, one byte wide, numbered 1 and 2.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction
{
	[DataContract]
	public enum SocialInteractionSortBy : byte
    {
		[EnumMember]
		MostRecent = 1,

		[EnumMember]
		MostRelevant = 2
	}
}
