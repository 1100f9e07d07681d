/*
 * Bit flags in one byte selecting profile groups; Friends|OffPlatformContact is 5, and all three
 * together make 7.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction
{
	[DataContract, System.Flags]
	public enum ProfileTypeFilter : byte
    {
		[EnumMember]
		Friends = 1,

		[EnumMember]
		NonFriendsOnPlatform = 2,

		[EnumMember]
		OffPlatformContact = 4
	}
}
