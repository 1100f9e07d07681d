/*
 * Collects the signed-in user's pending friend requests and received graph invites, caches each
 * list, and publishes the merged result through InvitationRefreshed. RefreshInvitations runs
 * RefreshInvitationsAsync on the thread pool. That method fetches both sources concurrently, using
 * a cached list when one exists and fetchLatest is false. Logout and round start clear both caches
 * so that the next refresh queries again. Accept and decline calls go straight to the friend and
 * invite services and leave the caches as they are.
 */
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.Invites.Interfaces;
using CyleRa.Compete.Services.Invites.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using Cylera.Mobile.Services.AuthenticationService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Analytics.Util;

namespace CyleRa.Compete.Services.Invites.Services
{
    /// <summary>
    /// Subscribes to auth and scoring events in its constructor, so Dispose is needed to unhook
    /// them.
    /// </summary>
    public class CompeteInvitationService : ICompeteInvitationService, IDisposable
	{
		protected ICustomerFriendsService FriendRequestService { get; }
		protected IInvitesService InvitesService { get; }
		protected IAuthenticationService AuthService { get; }
		protected IRoundScoringService ScoringService { get; }
				
		/// <summary>
		/// Null means not loaded; the getters below fetch again whenever the cache is null.
		/// </summary>
		protected IList<InviteBase> GraphInvites { get; set; }
		protected IList<FriendRequest> FriendRequests { get; set; }

		/// <summary>
		/// Raised on the thread that runs RefreshInvitationsAsync, which for RefreshInvitations is
		/// a thread-pool thread.
		/// </summary>
		public event EventHandler<CompeteInvitationEventArgs> InvitationRefreshed;

		public CompeteInvitationService(
			ICustomerFriendsService friendRequestService,
			IInvitesService invitesService,
			IAuthenticationService authService,
			IRoundScoringService scoringService
			)
		{
			FriendRequestService = friendRequestService ?? throw new ArgumentNullException(nameof(friendRequestService));
			InvitesService = invitesService ?? throw new ArgumentNullException(nameof(invitesService));
			AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
			ScoringService = scoringService ?? throw new ArgumentNullException(nameof(scoringService));

			AuthService.LogOutSuccess += OnAuthChanged;
			ScoringService.RoundStarted += OnRoundStarted;
		}

		public virtual void Dispose()
		{
			AuthService.LogOutSuccess -= OnAuthChanged;
			ScoringService.RoundStarted -= OnRoundStarted;
		}

		/// <summary>
		/// Fire-and-forget: exceptions reach onError only, and are dropped when no callback is
		/// given.
		/// </summary>
		public void RefreshInvitations(Action<Exception> onError = null, bool fetchLatest = false)
		{
			Task.Run(
				async () =>
				{
					try
					{
						await RefreshInvitationsAsync(fetchLatest);
					}
					catch (Exception ex)
					{
						onError?.Invoke(ex);
					}
				});
		}

		public virtual async Task<IList<InvitationBase>> RefreshInvitationsAsync(bool fetchLatest = false)
		{
			// Unauthenticated callers get an empty list, and no event is raised.
			if (!await AuthService.IsAuthenticated()) return new List<InvitationBase>();

			var graphInvitesTask = GetGraphInvitesAsync(fetchLatest);
			var friendInvitesTask = GetFriendRequestsAsync(fetchLatest);

			// Both fetches run concurrently; if either throws, WhenAll rethrows and
			// InvitationRefreshed is not raised.
			await Task.WhenAll(graphInvitesTask, friendInvitesTask);

			// The getters never return null, so both ToInvitation calls receive a list.
			var graphInvitations = ToInvitation(graphInvitesTask.Result);
			var friendInvitations = ToInvitation(friendInvitesTask.Result);

			var combinedInvitations = new List<InvitationBase>();

			// Graph invites come first, in service order, followed by friend requests sorted
			// newest first.
			combinedInvitations.AddRange(graphInvitations);
			combinedInvitations.AddRange(friendInvitations);

			InvitationRefreshed?.Invoke(this, new CompeteInvitationEventArgs
			{
				Invitations = combinedInvitations
			});

			return combinedInvitations;
		}

		public async Task AcceptFriendRequestAsync(Guid customerId) 
		{
			await FriendRequestService.AcceptPendingFriendRequest(customerId.ToString());
			AnalyticsFactory.ReportFriendRequestAccepted();
		}

		public async Task DeclineFriendRequestAsync(Guid customerId) 
		{
			await FriendRequestService.DeclineFriendRequestAsync(customerId.ToString());
			AnalyticsFactory.ReportFriendRequestDeclined();
		}

		/// <summary>
		/// Passed straight to the invites service, with no analytics report, unlike the
		/// friend-request methods.
		/// </summary>
		public Task DeclineInviteRequestAsync(InviteType inviteType, int referenceId) => InvitesService.DeclineInviteAsync(inviteType, referenceId);

		protected virtual void InvalidateCache() 
		{
			GraphInvites = null;
			FriendRequests = null;
		}

		protected virtual async Task<IList<InviteBase>> GetGraphInvitesAsync(bool fetchLatest = false)
		{
			if (GraphInvites == null || fetchLatest)
			{
				// Requests only the first 100 unexpired invites with status Created; further pages
				// are not fetched.
				var req = new GraphApi.Models.BasicInviteQuery
				{
					Page = 1,
					RecordsPerPage = 100,
					IncludeExpired = false,
					InviteStatuses = new[] { InviteStatus.Created },
				};

				var result = await InvitesService.GetReceivedInvitesAsync(req);

				// A null result leaves the cache null, so the next call fetches again.
				GraphInvites = result?.Items;
			}

			return GraphInvites ?? new List<InviteBase>() { };
		}

		protected virtual async Task<IList<FriendRequest>> GetFriendRequestsAsync(bool fetchLatest = false)
		{
			if (FriendRequests == null || fetchLatest)
			{
				var result = await FriendRequestService.GetFriendRequestsAsync(
					FriendRequestStatus.Pending,
					page: 1,
					recordsPerPage: Int32.MaxValue);

				FriendRequests = result?.Items;
			}

			return FriendRequests ?? new List<FriendRequest>() { };
		}

		/// <summary>
		/// Friend requests are ordered newest first by CreatedOnDateTimeUtc; graph invites keep
		/// their service order.
		/// </summary>
		protected virtual IList<InvitationBase> ToInvitation(IList<FriendRequest> result) => result?
		.OrderByDescending(x => x.CreatedOnDateTimeUtc)
		.Select(x => new FriendInvitation(x))
		.ToList<InvitationBase>();

		protected virtual IList<InvitationBase> ToInvitation(IList<InviteBase> result) => result?
			.Select(x => new GraphInvitation(x))
			.ToList<InvitationBase>();

		/// <summary>
		/// Both handlers only drop the caches; a new fetch happens at the next refresh.
		/// </summary>
		protected virtual void OnAuthChanged(object sender, EventArgs e) => InvalidateCache();
		protected virtual void OnRoundStarted(object sender, EventArgs e) => InvalidateCache();
	}
}
