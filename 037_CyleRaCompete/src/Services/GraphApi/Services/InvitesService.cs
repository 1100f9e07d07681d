using System;
using System.Linq;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    /// <summary>
    /// Invites of every kind through the generic invite API. Status and type filters travel as
    /// their numbers; an empty filter is left out.
    /// </summary>
    public class InvitesService : BaseGraphService, IInvitesService
    {
        protected IInvitesRefitApi InvitesApi { get; }

        public InvitesService(IInvitesRefitApi invitesApi)
        {
            InvitesApi = invitesApi ?? throw new ArgumentNullException(nameof(invitesApi));
        }

        public async Task<PagingResult<InviteBase>> GetReceivedInvitesAsync(BasicInviteQuery inviteQuery)
        {
            return await GetHttpRequestResult(async () =>
                await InvitesApi.GetReceivedInvitesAsync(inviteQuery.Page, inviteQuery.RecordsPerPage, inviteQuery.IncludeExpired,
                    ToNumbers(inviteQuery.InviteStatuses?.Select(x => (int)x)), ToNumbers(inviteQuery.InviteTypes?.Select(x => (int)x))));
        }

        public async Task<InviteBase> GetReceivedInviteAsync(ItemInviteQuery inviteQuery)
        {
            return await GetHttpRequestResult(async () =>
                await InvitesApi.GetReceivedInviteAsync(inviteQuery.InviteType, inviteQuery.ReferenceId));
        }

        public async Task<PagingResult<InviteBase>> GetItemInvitesAsync(ItemInviteQuery inviteQuery)
        {
            return await GetHttpRequestResult(async () =>
                await InvitesApi.GetItemInvitesAsync(inviteQuery.InviteType, inviteQuery.ReferenceId, inviteQuery.Page, inviteQuery.RecordsPerPage,
                    ToNumbers(inviteQuery.InviteStatuses?.Select(x => (int)x))));
        }

        public async Task IgnoreInviteAsync(InviteType inviteType, int referenceId)
        {
            await GetHttpRequestResult(async () => await InvitesApi.IgnoreInviteAsync(inviteType, referenceId));
        }

        public async Task DeclineInviteAsync(InviteType inviteType, int referenceId)
        {
            await GetHttpRequestResult(async () => await InvitesApi.DeclineInviteAsync(inviteType, referenceId));
        }

        public async Task RevokeInviteAsync(InviteType inviteType, string customerId, int referenceId)
        {
            await GetHttpRequestResult(async () => await InvitesApi.RevokeInviteAsync(inviteType, customerId, referenceId));
        }

        public async Task RevokeInviteByEmailAsync(InviteType inviteType, string emailAddress, int referenceId)
        {
            await GetHttpRequestResult(async () => await InvitesApi.RevokeInviteByEmailAsync(inviteType, emailAddress, referenceId));
        }

        private static int[] ToNumbers(System.Collections.Generic.IEnumerable<int> values)
        {
            var array = values?.ToArray();
            return array == null || array.Length == 0 ? null : array;
        }
    }
}
