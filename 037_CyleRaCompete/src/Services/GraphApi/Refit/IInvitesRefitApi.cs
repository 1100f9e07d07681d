/*
 * Declares a Refit client for the version 2 invite endpoints: it lists invites received by the
 * customer or held under one item, fetches, ignores or declines one received invite, and revokes
 * sent invites by customer id or by email. Refit builds the implementation, filling each
 * {placeholder} in a route from the AliasAs parameter of the same name and sending the other
 * parameters as query string values. Every method is marked CustomerTokenHeader and returns a
 * ResponseWrapper.
 */
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface IInvitesRefitApi
    {
        /// <summary>
        /// Nothing here appears in the route, so page, recordsPerPage, includeExpired and the two
        /// optional filter arrays all go into the query string under their alias names.
        /// </summary>
        [Get("/api/v2/invite/received")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PagingResult<InviteBase>>> GetReceivedInvitesAsync(
            [AliasAs("page")] int page,
            [AliasAs("recordsPerPage")] int recordsPerPage,
            [AliasAs("includeExpired")] bool includeExpired,
            [AliasAs("statusFilter")] int[] inviteStatuses = null,
            [AliasAs("inviteTypeFilter")] int[] inviteTypes = null);

        [Get("/api/v2/invite/received/type/{inviteType}/{referenceId}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<InviteBase>> GetReceivedInviteAsync(
            [AliasAs("inviteType")] InviteType inviteType,
            [AliasAs("referenceId")] int referenceId);

        /// <summary>
        /// Unlike the received routes, this one lists the invites under the item given by
        /// inviteType and referenceId, paged through query values.
        /// </summary>
        [Get("/api/v2/invite/type/{inviteType}/{referenceId}/invites")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PagingResult<InviteBase>>> GetItemInvitesAsync(
            [AliasAs("inviteType")] InviteType inviteType,
            [AliasAs("referenceId")] int referenceId,
            [AliasAs("page")] int page,
            [AliasAs("recordsPerPage")] int recordsPerPage,
            [AliasAs("statusFilter")] int[] inviteStatuses = null);

        /// <summary>
        /// Ignore and decline both use PATCH on the same received-invite route and differ only in
        /// its last segment.
        /// </summary>
        [Patch("/api/v2/invite/received/type/{inviteType}/{referenceId}/ignore")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<EmptyResponse>> IgnoreInviteAsync(
            [AliasAs("inviteType")] InviteType inviteType,
            [AliasAs("referenceId")] int referenceId);

        [Patch("/api/v2/invite/received/type/{inviteType}/{referenceId}/decline")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<EmptyResponse>> DeclineInviteAsync(
            [AliasAs("inviteType")] InviteType inviteType,
            [AliasAs("referenceId")] int referenceId);

        /// <summary>
        /// referenceId has no placeholder in this route, so Refit sends it as a query value, for
        /// example ?referenceId=42.
        /// </summary>
        [Delete("/api/v2/invite/sent/type/{inviteType}/customer/{customerId}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<EmptyResponse>> RevokeInviteAsync(
            [AliasAs("inviteType")] InviteType inviteType,
            [AliasAs("customerId")] string customerId,
            [AliasAs("referenceId")] int referenceId);

        /// <summary>
        /// Same shape as RevokeInviteAsync, but the email address replaces customerId in the path
        /// and referenceId again goes into the query string.
        /// </summary>
        [Delete("/api/v2/invite/sent/type/{inviteType}/email/{emailAddress}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<EmptyResponse>> RevokeInviteByEmailAsync(
            [AliasAs("inviteType")] InviteType inviteType,
            [AliasAs("emailAddress")] string emailAddress,
            [AliasAs("referenceId")] int referenceId);
    }
}
