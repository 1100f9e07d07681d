/*
 * Loads a customer's invitations and acts on them: friend requests are accepted or declined by
 * customer id, and other invites are declined by type and reference id. Refreshing comes in a
 * callback form that hands failures to onError and in an awaitable form that returns the list.
 * Listeners learn of refreshes through InvitationRefreshed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Invites.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using InvitationBase = CyleRa.Compete.Services.Invites.Models.InvitationBase;

namespace CyleRa.Compete.Services.Invites.Interfaces
{
    public interface ICompeteInvitationService
    {
        event EventHandler<CompeteInvitationEventArgs> InvitationRefreshed;

        void RefreshInvitations(Action<Exception> onError = null, bool fetchLatest = false);
        Task<IList<InvitationBase>> RefreshInvitationsAsync(bool fetchLatest = false);

        Task AcceptFriendRequestAsync(Guid customerId);

        Task DeclineFriendRequestAsync(Guid customerId);

        Task DeclineInviteRequestAsync(InviteType inviteType, int referenceId);
    }
}
