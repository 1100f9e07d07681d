/*
 * Lets friend requests and graph invites share one list through InvitationBase; Invitation<T>
 * holds the payload and rejects null.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Compete.Services.Invites.Models
{
    /// <summary>
    /// Has no members, so reaching the payload needs a type test against FriendInvitation or
    /// GraphInvitation.
    /// </summary>
    public class InvitationBase {}

    public class Invitation<T> : InvitationBase where T : class
	{
		public T InviteData { get; }

		public Invitation(T inviteData)
		{
			InviteData = inviteData ?? throw new System.ArgumentNullException(nameof(inviteData));
		}
	}

	public class FriendInvitation : Invitation<FriendRequest>
	{
		public FriendInvitation(FriendRequest inviteData) : base(inviteData) { }
	}

	public class GraphInvitation : Invitation<InviteBase>
	{
		public GraphInvitation(InviteBase inviteData) : base(inviteData) { }
	}
}
