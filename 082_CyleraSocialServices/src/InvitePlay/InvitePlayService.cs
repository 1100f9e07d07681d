using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cylera.Social.Model;
using Cylera.Social.Model.Services.Common;
using CyleRa.Social.Services;

namespace Cylera.Social.Services.InvitePlay
{
    /// <summary>
    /// Invitations to play a reserved tee time, sent and received by the signed-in golfer. The
    /// void calls run in the background and answer through InviteResponseSuccess or Error.
    /// </summary>
    public class InvitePlayService : IInvitePlayService
    {
        protected readonly ISocialReservationApiProvider socialReservationApiProvider;

        protected readonly ISocialProfileService socialProfileService;

        protected int? invitesCount;

        public event EventHandler<InviteResponseEventArgs> InviteResponseSuccess;
        public event EventHandler<ResponseErrorEventArgs[]> Error;
        public event EventHandler<int> CountRefreshed;

        public InvitePlayService(
            ISocialReservationApiProvider socialReservationApiProvider,
            ISocialProfileService socialProfileService)
        {
            this.socialReservationApiProvider = socialReservationApiProvider
                        ?? throw new ArgumentNullException(nameof(socialReservationApiProvider));
            this.socialProfileService = socialProfileService
                        ?? throw new ArgumentNullException(nameof(socialProfileService));
        }

        /// <summary>
        /// With notifyCounting, the page's total of records is reported as the invites count.
        /// </summary>
        public virtual async Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInvitesReceivedByProfileAsync(int pageNumber, int resultsPerPage, long? reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, DateTime? startDate = null, bool notifyCounting = true, bool hideDismissed = true)
        {
            var response = await this.socialReservationApiProvider.GetReservationInvitesReceivedByProfileAsync(await this.GetProfileIdAsync(), pageNumber, resultsPerPage, reservationId, reservationInviteStatusList, startDate, hideDismissed);
            response.ThrowException();
            if (notifyCounting)
            {
                this.OnCountRefreshed(response.Result?.TotalRecords ?? 0);
            }
            return response.Result;
        }

        public virtual async Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInvitesSentByProfileAsync(int pageNumber, int resultsPerPage, long? reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, DateTime? startDate = null)
        {
            var response = await this.socialReservationApiProvider.GetReservationInvitesSentByProfileAsync(await this.GetProfileIdAsync(), pageNumber, resultsPerPage, reservationId, reservationInviteStatusList, startDate);
            response.ThrowException();
            return response.Result;
        }

        /// <summary>
        /// Null when the reservation has no invitation.
        /// </summary>
        public virtual async Task<ReservationInviteDetailBase> GetReservationInviteByReservationAsync(long reservationId)
        {
            var response = await this.socialReservationApiProvider.GetReservationInviteByReservationAsync(reservationId);
            if (!response.Success && response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
            response.ThrowException();
            return response.Result;
        }

        /// <summary>
        /// The golfers invited to a reservation: all of them, or only those still pending or
        /// accepted.
        /// </summary>
        public virtual async Task<PaginationWrapper<ReservationInviteDetail>> GetInvitesByReservationAsync(long reservationId, bool allTypes)
        {
            var invite = await this.GetReservationInviteByReservationAsync(reservationId);
            if (invite == null)
            {
                return new PaginationWrapper<ReservationInviteDetail> { Items = new List<ReservationInviteDetail>() };
            }

            var statuses = allTypes ? null : new List<ReservationInviteStatus> { ReservationInviteStatus.Pending, ReservationInviteStatus.Accepted };
            return await this.GetReservationInviteDetailsAsync(invite.InviteId, 1, 100, statuses);
        }

        public virtual async Task<bool> CreateReservationInviteAsync(long reservationId, List<long> friendsIds = null, IList<string> emails = null, bool isSplitPayment = false)
        {
            var info = new ReservationInviteCreationInfo
            {
                RequestorId = await this.GetProfileIdAsync(),
                ReservationId = reservationId,
                Friends = friendsIds ?? new List<long>(),
                EmailAddresses = emails ?? new List<string>()
            };
            var response = await this.socialReservationApiProvider.CreateReservationInviteAsync(info);
            if (!response.Success)
            {
                this.OnError(response.Error);
            }
            return response.Success;
        }

        /// <summary>
        /// Golfers invited by email are revoked by their invitation line, the others by profile.
        /// </summary>
        public virtual async Task<bool> RevokeReservationInviteByProfileIdAsync(IList<ReservationInviteDetail> invites)
        {
            var errors = new List<Exception>();
            foreach (var invite in invites ?? new List<ReservationInviteDetail>())
            {
                var response = invite.IsByEmail
                    ? await this.socialReservationApiProvider.RevokeReservationInviteByInviteDetailIdAsync(invite.InviteId, invite.InviteDetailId)
                    : await this.socialReservationApiProvider.RevokeReservationInviteByProfileIdAsync(invite.InviteId, invite.InviteeProfile.ProfileId);
                if (!response.Success)
                {
                    errors.Add(response.Error);
                }
            }

            if (errors.Count > 0)
            {
                this.OnError(errors.ToArray());
            }
            return errors.Count == 0;
        }

        /// <summary>
        /// The pending invitations the signed-in golfer received.
        /// </summary>
        public virtual async Task<int> GetInvitesCountAsync()
        {
            if (this.invitesCount == null)
            {
                var page = await this.GetReservationInvitesReceivedByProfileAsync(1, 1, reservationInviteStatusList: new List<ReservationInviteStatus> { ReservationInviteStatus.Pending }, notifyCounting: false);
                this.OnCountRefreshed(page?.TotalRecords ?? 0);
            }
            return this.invitesCount.Value;
        }

        public virtual async Task<IList<ReservationInviteDetail>> GetAllAcceptedInvites(long? reservationId = null, int resultCount = 200)
        {
            var page = await this.GetReservationInvitesReceivedByProfileAsync(1, resultCount, reservationId, new List<ReservationInviteStatus> { ReservationInviteStatus.Accepted }, notifyCounting: false);
            return page?.Items ?? new List<ReservationInviteDetail>();
        }

        /// <summary>
        /// The reservation as the invitation screens show it, with whether the signed-in golfer
        /// made it or was invited to it.
        /// </summary>
        public virtual async Task<ReservationData> GetReservationData(long reservationId)
        {
            var detailResponse = await this.socialReservationApiProvider.GetReservationDetailAsync(reservationId);
            detailResponse.ThrowException();
            var detail = detailResponse.Result;

            var invite = await this.GetReservationInviteByReservationAsync(reservationId);
            var profile = await this.socialProfileService.GetSocialProfile();

            var relationship = InviteOwnership.None;
            if (invite != null && profile != null)
            {
                relationship = invite.InviterProfileId == profile.ProfileId ? InviteOwnership.IsOwner : InviteOwnership.IsInvitee;
            }

            return new ReservationData(
                relationship,
                new DateTimeOffset(detail.Time),
                detail.FacilityID,
                detail.FacilityName,
                detail.Players,
                invite?.InviterProfile,
                relationship == InviteOwnership.IsInvitee ? profile : null,
                false,
                detail.Time < DateTime.Now,
                0);
        }

        public virtual async Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInviteDetailsAsync(long inviteId, int pageNumber, int resultsPerPage, IList<ReservationInviteStatus> reservationInviteStatusList = null)
        {
            var response = await this.socialReservationApiProvider.GetReservationInviteDetailsAsync(inviteId, pageNumber, resultsPerPage, reservationInviteStatusList);
            response.ThrowException();
            return response.Result;
        }

        public virtual void AcceptReservationInvite(long invitationId, bool isSplitPayment = false)
            => this.Respond(() => this.socialReservationApiProvider.AcceptReservationInviteAsync(invitationId));

        public virtual void RejectReservationInvite(long invitationId, bool isSplitPayment = false)
            => this.Respond(() => this.socialReservationApiProvider.RejectReservationInviteAsync(invitationId));

        public virtual void SetReservationInviteDismissed(long invitationId, bool dismissed)
            => this.Respond(() => this.socialReservationApiProvider.SetReservationInviteDismissedAsync(invitationId, dismissed));

        public virtual void InvalidateCache()
        {
            this.invitesCount = null;
        }

        protected virtual void Respond(Func<Task<HttpQueryResponse>> call)
        {
            Task.Run(async () =>
            {
                var response = await call();
                if (response.Success)
                {
                    this.InvalidateCache();
                    this.InviteResponseSuccess?.Invoke(this, new InviteResponseEventArgs());
                }
                else
                {
                    this.OnError(response.Error);
                }
            });
        }

        protected virtual async Task<long> GetProfileIdAsync()
        {
            var profileId = await this.socialProfileService.GetSocialProfileId();
            return profileId ?? throw new AuthenticationRequiredException("A signed-in golfer is needed for invitations.");
        }

        protected virtual void OnCountRefreshed(int count)
        {
            this.invitesCount = count;
            this.CountRefreshed?.Invoke(this, count);
        }

        protected virtual void OnError(params Exception[] errors)
        {
            this.Error?.Invoke(this, errors.Select(e => new ResponseErrorEventArgs(e, (e as global::Refit.ApiException)?.StatusCode)).ToArray());
        }
    }
}
