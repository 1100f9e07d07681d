/*
 * Invite calls for any invite type. Received invites can be listed or fetched one at a time, and
 * the invites on an item can be listed. Invites can be ignored, declined, or revoked by customer
 * id or email, and each of those actions names the invite type and the reference id of the item.
 */
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface IInvitesService
    {
        Task<PagingResult<InviteBase>> GetReceivedInvitesAsync(BasicInviteQuery inviteQuery);
        Task<InviteBase> GetReceivedInviteAsync(ItemInviteQuery inviteQuery);
        Task<PagingResult<InviteBase>> GetItemInvitesAsync(ItemInviteQuery inviteQuery);

        Task IgnoreInviteAsync(InviteType inviteType, int referenceId);
        Task DeclineInviteAsync(InviteType inviteType, int referenceId);
        Task RevokeInviteAsync(InviteType inviteType, string customerId, int referenceId);
        Task RevokeInviteByEmailAsync(InviteType inviteType, string emailAddress, int referenceId);
    }
}
