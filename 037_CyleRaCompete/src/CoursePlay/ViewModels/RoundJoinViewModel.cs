/*
 * Drives a round setup screen that loads a player round and its related data, lets the player
 * review tees, handicap, auto scoring and side game challenges, and then commits the choices. On
 * activation, ReloadView checks authentication and then fetches the round, profile, course, tees,
 * side games and challenges in a fixed order, because each step reads what the previous one
 * stored. It then rebuilds the view items. PerformPrimaryAction either saves tee and handicap
 * changes for a finalized round and opens the scorecard, or resolves challenge invites, saves the
 * round, stores the auto scoring preference and resumes the round. Challenge decisions are kept in
 * a dictionary keyed by challenge id, and every change to it rebuilds the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
	public class RoundJoinViewModel : BaseViewModel
	{
		/// <summary>
		/// Pairs each challenge with the side game that holds it, so a challenge row can show who
		/// created that side game.
		/// </summary>
		protected class SideGameChallenge
		{
			public CasualPlaySideGameDetail SideGame { get; set; }
			public Challenge Challenge { get; set; }
		}

		/// <summary>
		/// The "as" cast gives null if BaseViewManager does not implement IRoundJoinViewManager.
		/// </summary>
		protected IRoundJoinViewManager ViewManager => BaseViewManager as IRoundJoinViewManager;

		protected IRoundConfiguration RoundConfig { get; }
		protected IAuthenticationService AuthService { get; }
		protected IPlayerRoundsService RoundsService { get; }
		protected IGolfCoursesService CoursesService { get; }
		protected ISideGamesService SideGamesService { get; }
		protected ISideGameChallengesService ChallengesService { get; }
		protected IRoundScoringService RoundScoringService { get; }
		protected IRoundSettingsService RoundSettingsService { get; }

		public PlayerRoundDetail PlayerRound { get; protected set; }
		public UserProfile UserProfile { get; protected set; }
		public IList<TeeMarker> TeeDetails { get; protected set; }
		public IList<ViewItem> RoundSetupItems { get; protected set; }
		protected IList<CasualPlaySideGameDetail> SideGames { get; set; }
		protected IList<SideGameChallenge> Challenges { get; set; }
		/// <summary>
		/// Filled only by SetChallengeInviteStatus and never cleared, so decisions survive a
		/// reload; its count is compared with the number of challenges before the round can start.
		/// </summary>
		protected IDictionary<int, ChallengeInviteStatus> ChallengeInviteStatuses { get; }

		/// <summary>
		/// True once a round is loaded, or when both a course and a tee are selected.
		/// </summary>
		public bool PrimaryActionEnabled => PlayerRound != null || (SelectedCourse != null && SelectedTeeMarker != null);

		protected SetupCardItem RoundCardItem { get; }
		protected SetupCourseItem CourseItem { get; }
		protected SetupTeeMarkerItem TeeMarkerItem { get; }
		protected SetupHandicapScoringItem HandicapScoringItem { get; }
		protected SetupAutoScoringItem AutoScoringItem { get; }
		protected SetupChallengeInvitesItem ChallengeInvitesItem { get; }

		public CourseItem SelectedCourse => CourseItem.Data;

		public TeeMarker SelectedTeeMarker
		{
			get => TeeMarkerItem.Data;
			// Assignments are silently ignored when the configuration marks tees as not editable;
			// the getter still returns the current tee.
			set
			{
				if (RoundConfig.SelectedTeesEditable)
				{
					TeeMarkerItem.Data = value;
				}
			}
		}

		public bool HandicapOn => HandicapScoringItem.Data;

		public bool AutoScoringOn
		{
			get => AutoScoringItem.Data;
			set => AutoScoringItem.Data = value;
		}

		/// <summary>
		/// BuildRoundSetupItems switches this to ViewScorecard for a finalized round and never
		/// switches it back.
		/// </summary>
		public string PrimaryActionText { get; protected set; } = TextResource.StartRound;


		public RoundJoinViewModel(
			IRoundJoinViewManager viewManager,
			IRoundConfiguration roundConfig,
			IAuthenticationService authService,
			IPlayerRoundsService roundsService,
			IGolfCoursesService coursesService,
			ISideGamesService sideGamesService,
			ISideGameChallengesService challengesService,
			IRoundScoringService roundScoringService,
			IRoundSettingsService roundSettingsService) : base(viewManager)
		{
			this.RoundConfig = roundConfig ?? throw new ArgumentNullException(nameof(roundConfig));
			this.AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
			this.RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
			this.CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
			this.SideGamesService = sideGamesService ?? throw new ArgumentNullException(nameof(sideGamesService));
			this.ChallengesService = challengesService ?? throw new ArgumentNullException(nameof(challengesService));
			this.RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
			this.RoundSettingsService = roundSettingsService ?? throw new ArgumentNullException(nameof(roundSettingsService));

			this.ChallengeInviteStatuses = new Dictionary<int, ChallengeInviteStatus>();

			this.RoundCardItem = ViewItemFactory.Create<SetupCardItem>();

			this.CourseItem = ViewItemFactory.CreateForList<SetupCourseItem>();
			// Tapping the tee row opens the tee selection view on the UI thread.
			this.TeeMarkerItem = ViewItemFactory.CreateForList<SetupTeeMarkerItem>(() =>
			{
				RunOnUiThread(ViewManager.ShowTeesSelectView);
			});
			this.HandicapScoringItem = ViewItemFactory.Create<SetupHandicapScoringItem>();
			this.AutoScoringItem = ViewItemFactory.Create<SetupAutoScoringItem>();
			this.ChallengeInvitesItem = ViewItemFactory.Create<SetupChallengeInvitesItem>();
			// Auto scoring starts off and changes only through the AutoScoringOn setter.
			this.AutoScoringItem.Data = false;
		}

		public override void ViewActivated()
		{
			base.ViewActivated();

			Refresh();
		}

		public void Refresh()
		{
			ReloadView();
		}

		/// <summary>
		/// Expects ReloadView to have loaded PlayerRound already, because IsFinalized is read
		/// without a null check; a finalized round only gets its tee and handicap saved.
		/// </summary>
		public void PerformPrimaryAction()
		{
			ExecuteLoadingTask(async () =>
			{
				if (PlayerRound.IsFinalized)
				{
					await CommitPlayerRoundChanges();
					RunOnUiThread(ViewManager.ContinueToShowScorecard);
				}
				else
				{
					await ConfigureAndStartRound();
					RunOnUiThread(ViewManager.ContinueToActiveRoundView);
				}
			});
		}

		public override void HandleError(Exception error)
		{
			// CommitChallengeInvitations throws TaskCanceledException after showing its own alert,
			// so it is dropped here to avoid a second error message.
			if (error is TaskCanceledException || ErrorUtil.TryHandleError(error, null))
			{
				return;
			}

			base.HandleError(error);
		}

		protected virtual async Task CommitPlayerRoundChanges()
		{
			// Starts from the loaded round's update request, then overwrites the tee name,
			// handicap and gender with the current selection and profile; the round id falls back
			// to 0 when no round is loaded.
			var request = PlayerRound?.CreateUpdateRoundRequest();
			request.TeeMarker = SelectedTeeMarker?.Name;
			request.PlayerHandicap = UserProfile?.Handicap;
			request.Gender = UserProfile?.Gender?.ToGender();
			await RoundsService.UpdatePlayerRoundAsync(PlayerRound?.PlayerRoundId ?? 0, request);
		}

		protected virtual async Task CommitChallengeInvitations()
		{
			// Every challenge needs a decision first; for example, with 3 challenges and 2
			// decided, the counts differ, an alert is shown and the start is cancelled.
			var jointChallengeCount = Challenges?.Count ?? 0;
			var selectedChallengeCount = ChallengeInviteStatuses?.Count ?? 0;
			if (jointChallengeCount > 0)
			{
				if (jointChallengeCount != selectedChallengeCount)
				{
					var alert = new Alert.Builder()
						.SetTitle("Pending Challenges")
						.SetMessage("Please review all challenges before continuing. You can elect to accept or decline a challenge that was sent to you.")
						.AddAction(TextResource.DialogActionOK, AlertActionStyle.Default)
						.Build();
					PresentAlert(alert);
					throw new TaskCanceledException();
				}

				// Declined challenges are dismissed, accepted ones are accepted and any other
				// status is skipped; all requests run at once and are awaited together.
				var tasks = Challenges?.Select(x =>
				{
					switch (GetChallengeInviteStatus(x.Challenge))
					{
						case ChallengeInviteStatus.Declined:
							return ChallengesService.DismissSideGameChallengeStakesAsync(x.Challenge);
						case ChallengeInviteStatus.Accepted:
							return ChallengesService.AcceptSideGameChallengeStakesAsync(x.Challenge);
						default:
							return Task.CompletedTask;
					}
				});
				await Task.WhenAll(tasks);
			}
		}

		protected virtual async Task ConfigureAndStartRound()
		{
			// Challenges are resolved first so that an incomplete review cancels the start before
			// the round or settings are changed.
			await CommitChallengeInvitations();
			await CommitPlayerRoundChanges();
			
			// Save out any round setup preferences
			await RoundSettingsService.PerformOperation(roundSettings =>
			{
				roundSettings.AutoScoringEnabled = AutoScoringOn;
			});

			// Resuming scoring and accepting the shared scorecard both use this id, which is 0
			// when no round is loaded.
			var playerRoundId = PlayerRound?.PlayerRoundId ?? 0;
			await RoundScoringService.ResumePlayerRound(playerRoundId);
			await RoundsService.AcceptSharedScorecardPlayerRoundAsync(playerRoundId);
		}

		protected void ReloadView(bool forceFetch = false)
		{
			ExecuteLoadingTask(async () =>
			{
				// The order of the calls below matters: the course comes from the round, the tees
				// from the course id, the side games from the round's shared scorecard and the
				// challenges from the side games; values already loaded are kept unless forceFetch
				// is true.
				var authenticated = await AuthService.IsAuthenticated();
				if (authenticated)
				{
					await GetPlayerRound(forceFetch);
					await GetSocialProfile(forceFetch);
					await GetSelectedCourse(forceFetch);
					await GetTeeDetails(forceFetch);
					await GetSideGames(forceFetch);
					await GetChallenges(forceFetch);

					await UpdateSelectedTees();
					UpdateSelectedHandicap();
					RefreshRoundSetupItems();
				}
				else
				{
					RunOnUiThread(ViewManager.OnNotAuthenticated);
				}
			});
		}

		protected async Task GetSocialProfile(bool forceFetch = false)
		{
			UserProfile = await AuthService.GetUserProfileAsync(forceFetch);
		}

		/// <summary>
		/// Keeps the round already loaded unless forceFetch is set; the id to fetch comes from the
		/// view manager.
		/// </summary>
		protected virtual async Task GetPlayerRound(bool forceFetch = false)
		{
			var playerRound = PlayerRound;
			if (playerRound == null || forceFetch)
			{
				playerRound = await RoundsService.GetPlayerRoundDetailAsync(ViewManager.PlayerRoundId);
			}
			PlayerRound = playerRound;
		}

		/// <summary>
		/// Does no fetch of its own: it wraps the round's golf course, and keeps the current course
		/// item when the round has no course.
		/// </summary>
		protected virtual Task GetSelectedCourse(bool forceFetch = false)
		{
			var courseItem = CourseItem.Data;
			if (courseItem == null || forceFetch)
			{
				var golfCourse = PlayerRound?.GolfCourse;
				if (golfCourse != null)
				{
					courseItem = new CourseItem(golfCourse);
				}
			}
			CourseItem.Data = courseItem;
			return Task.CompletedTask;
		}

		protected async Task GetTeeDetails(bool forceFetch = false)
		{
			var teeDetails = TeeDetails;
			// When no course id is available, TeeDetails keeps its earlier value, which may be
			// null.
			if (teeDetails == null || forceFetch)
			{
				var courseId = CourseItem.Data?.CourseId;
				if (courseId.HasValue)
				{
					teeDetails = (await CoursesService.GetGolfCourseDetailAsync(courseId.Value))?.TeeMarkers;
				}
			}
			TeeDetails = teeDetails;
		}

		protected async Task GetSideGames(bool forceFetch = false)
		{
			// Needs two calls: the shared scorecard supplies the side game ids, which are then
			// fetched; a round without a shared scorecard leaves SideGames unchanged.
			if (SideGames == null || forceFetch)
			{
				var sharedScorecardId = PlayerRound?.SharedScorecardId;
				if (sharedScorecardId != null)
				{
					var sharedScorecard = await RoundsService.GetSharedScorecardAsync(sharedScorecardId.Value);
					var sideGameIds = sharedScorecard?.SideGameIds;
					if (sideGameIds != null)
					{
						SideGames = await SideGamesService.GetSideGamesAsync(sideGameIds);
					}
				}
			}
		}

		protected Task GetChallenges(bool forceFetch = false)
		{
			// Because && binds tighter than ||, this reads as Challenges == null || (forceFetch &&
			// SideGames != null); side games without challenges add nothing, and with no side
			// games Challenges stays null.
			if (Challenges == null || forceFetch && SideGames != null)
			{
				Challenges = SideGames?
					.Select(x => x.Challenges?.Select(y => new SideGameChallenge { SideGame = x, Challenge = y}) ?? new List<SideGameChallenge>())
					.SelectMany(x => x)
					.ToList();
			}
			return Task.CompletedTask;
		}

		protected Task UpdateSelectedTees()
		{
			// Keeps the tee already chosen, by name; otherwise it uses the round's marker name,
			// for example "BLUE" matches a tee named "Blue" because case is ignored.
			var teeMarkerName = (TeeMarkerItem.Data == null)
				? PlayerRound?.MarkerName
				: TeeMarkerItem.Data.Name;

			// When no name matches, the first tee is used, and null when there are no tee details;
			// this writes the item directly, so it skips the editable check in SelectedTeeMarker.
			TeeMarkerItem.Data = TeeDetails
				?.FirstOrDefault(x => string.Equals(x.Name, teeMarkerName, StringComparison.OrdinalIgnoreCase))
				?? TeeDetails?.FirstOrDefault();

			return Task.CompletedTask;
		}

		protected void UpdateSelectedHandicap()
		{
			// The lifted comparison gives false for a null percentage, so 0 or null turns handicap
			// scoring off and 80 turns it on.
			var useHandicap = PlayerRound?.HandicapPercentage > 0;

			HandicapScoringItem.Data = useHandicap;
		}

		protected void RefreshRoundSetupItems()
		{
			RoundSetupItems = BuildRoundSetupItems();
			// Items are rebuilt on the calling thread; only the UI refresh is moved to the UI
			// thread.
			RunOnUiThread(ViewManager.UpdateUi);
		}

		protected virtual IList<ViewItem> BuildRoundSetupItems()
		{
			// Enables or disables a row and shows the detail decoration only when the row can be
			// edited.
			void SetViewItemEditable(ViewItem item, bool editable)
			{
				item.Enabled = editable;
				item.Clickable = editable;
				if (editable)
				{
					item.SetDetailDecoration();
				}
				else
				{
					item.ClearDecoration();
				}
			}

			SetViewItemEditable(CourseItem, RoundConfig.SelectedCourseEditable);
			SetViewItemEditable(TeeMarkerItem, RoundConfig.SelectedTeesEditable);
			SetViewItemEditable(HandicapScoringItem, RoundConfig.HandicapOnEditable);

			// These overrides run after the helper, so the handicap and auto scoring rows are
			// never clickable; the handicap row's Enabled flag still follows the configuration.
			HandicapScoringItem.Clickable = false;
			HandicapScoringItem.ClearDecoration();

			AutoScoringItem.Clickable = false;
			AutoScoringItem.ClearDecoration();


			var items = new List<ViewItem>();
			if (!RoundConfig.SelectedCourseHidden)
			{
				items.Add(CourseItem);
			}
			if (!RoundConfig.SelectedTeesHidden)
			{
				items.Add(TeeMarkerItem);
			}
			if (!RoundConfig.HandicapOnHidden)
			{
				items.Add(HandicapScoringItem);
			}
			// The confirmation row depends on whether handicap is on, not on HandicapOnHidden; it
			// shows the profile handicap, or 0 without a profile, and tapping it opens the
			// handicap editor.
			if (HandicapOn)
			{
				items.Add(new HandicapConfirmationItem
				{
					Clickable = true,
					Click = () =>
					{
						RunOnUiThread(ViewManager.ShowHandicapEditView);
					},
					Decoration = ViewItem.DecorationStyle.Informative,
					HandicapValue = UserProfile?.Handicap ?? 0,
					DescriptionText = TextResource.HandicapConfirmationMessage,
				});
			}
			// Auto scoring is always added, so the round card always has at least one row and the
			// count check below always passes.
			items.Add(AutoScoringItem);
			RoundCardItem.RoundSetupItems = items;
			RoundCardItem.CourseImageUrl = PlayerRound?.GolfCourse?.GolfFacilityImageMedium;
		
			var challengeItems = Challenges?.Select(x =>
			{
				var challengeItem = new SetupChallengeItem
				{
					Data = x.Challenge,
					SideGame = x.SideGame,
					Clickable = !PlayerRound.IsFinalized,
					Decoration = ViewItem.DecorationStyle.Detail,
				};
				// For a finalized round, challenges are not clickable and show as Declined
				// whatever decision is stored; otherwise they show the stored decision, or null if
				// there is none.
				challengeItem.InviteStatus = PlayerRound.IsFinalized ? ChallengeInviteStatus.Declined : GetChallengeInviteStatus(x.Challenge);
				// The click handler is set after the item is built so the lambda can capture the
				// item itself.
				challengeItem.Click = () =>
				{
					OnChallengeItemClicked(challengeItem);
				};
				return challengeItem;
			})?
			.ToList();

			ChallengeInvitesItem.ChallengeItems = challengeItems;

			// Builds the top-level list: the round card, then a challenge section only when there
			// are challenge rows.
			items = new List<ViewItem>();
			if (RoundCardItem.RoundSetupItems?.Count > 0)
			{
				items.Add(RoundCardItem);
			}
			if (ChallengeInvitesItem.ChallengeItems?.Count > 0)
			{
				items.Add(ChallengeInvitesItem);
			}

			if (PlayerRound?.IsFinalized == true)
			{
				PrimaryActionText = TextResource.ViewScorecard;
			}

			return items;
		}

		/// <summary>
		/// Rebuilding is enough because the confirmation row reads the handicap from UserProfile
		/// each time it is built.
		/// </summary>
		protected void NotifyHandicapValueChanged()
		{
			RefreshRoundSetupItems();
		}

		/// <summary>
		/// Shows a sheet naming the side game's creator and the total buy-in; Accept and Decline
		/// record a decision, while Cancel leaves it unchanged.
		/// </summary>
		protected void OnChallengeItemClicked(SetupChallengeItem challengeItem)
		{
			var sideGameCreatedBy = challengeItem.SideGame?.CreatedBy?.GetName();
			var totalChallengeAmount = challengeItem.Data?.TotalBuyInAmount.GetStringValue();
			var messageSentByText = $"{sideGameCreatedBy} sent you a challenge.";
			var totalChallengeAmountText = $"Total challenge amount of {totalChallengeAmount}.";
			var messageText = $"{messageSentByText}\n{totalChallengeAmountText}";
			var alert = new Alert.Builder()
				.SetStyle(AlertStyle.Sheet)
				.SetTitle(challengeItem.TitleText)
				.SetMessage(messageText)
				.AddAction("Accept Challenge", AlertActionStyle.Default, action =>
				{
					SetChallengeInviteStatus(challengeItem.Data, ChallengeInviteStatus.Accepted);
				})
				.AddAction("Decline Challenge", AlertActionStyle.Destructive, action =>
				{
					SetChallengeInviteStatus(challengeItem.Data, ChallengeInviteStatus.Declined);
				})
				.AddAction(TextResource.DialogActionCancel, AlertActionStyle.Cancel)
				.Build();
				PresentAlert(alert);
		}

		/// <summary>
		/// Null means the challenge has not been reviewed; CommitChallengeInvitations skips such
		/// challenges.
		/// </summary>
		protected ChallengeInviteStatus? GetChallengeInviteStatus(Challenge challenge)
		{
			if (ChallengeInviteStatuses.TryGetValue(challenge.ChallengeId, out var value))
			{
				return value;
			}
			return null;
		}

		protected void SetChallengeInviteStatus(Challenge challenge, ChallengeInviteStatus challengeStatus)
		{
			// A new decision replaces the earlier one for the same challenge id, and the rebuild
			// makes the row show it at once.
			ChallengeInviteStatuses[challenge.ChallengeId] = challengeStatus;
			RefreshRoundSetupItems();
		}
	}
}
