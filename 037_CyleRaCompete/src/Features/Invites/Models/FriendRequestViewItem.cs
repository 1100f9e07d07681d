/*
 * Invite list item for a friend request, exposing the sender's name, initials and address from the
 * sender's profile, with name and initials falling back to empty. Unlike the competition and group
 * scoring invites, it implements IInvitePriority directly with priority 3. Its AcceptInvite and
 * DeclineInvite methods run the assigned actions when they are present.
 */
using System;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Features.Invites.Models
{
	public class FriendRequestViewItem : ViewItem<FriendRequest>, IInvitePriority
	{
		public String SenderPhotoUrl { get; set; }
		public String SenderFullName => this.Value?.SenderCustomerProfile?.GetName() ?? string.Empty;
		public String SenderInitials => this.Value?.SenderCustomerProfile?.GetInitials() ?? string.Empty;
		public String SenderAddress => this.Value?.SenderCustomerProfile?.Address?.GetAddress();
		public int Priority => 3;
		internal Action AcceptInviteAction { get; set; }
		internal Action DeclineInviteAction { get; set; }
		public void AcceptInvite() => AcceptInviteAction?.Invoke();
		public void DeclineInvite() => DeclineInviteAction?.Invoke();
	}
}
