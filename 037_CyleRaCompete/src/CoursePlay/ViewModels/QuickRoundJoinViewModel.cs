using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Social.Media;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    /// <summary>
    /// Joining a golf outing's round from its invite. The golfer's own round in the outing round
    /// is shown with the wagers sent to them; joining answers each wager (accepted until switched
    /// off), saves the handicap and resumes the round, declining declines the outing invite.
    /// </summary>
    public class QuickRoundJoinViewModel : BaseViewModel
    {
        protected IQuickRoundJoinViewManager ViewManager => BaseViewManager as IQuickRoundJoinViewManager;

        protected IGolfOutingsService GolfOutingsService { get; }
        protected IInvitesService InvitesService { get; }
        protected IAuthenticationService AuthService { get; }
        protected IPlayerRoundsService RoundsService { get; }
        protected ISideGamesService SideGamesService { get; }
        protected ISideGameChallengesService ChallengesService { get; }
        protected IRoundScoringService RoundScoringService { get; }
        protected IBitmapPhotoRepository PhotoRepository { get; }

        public GolfOutingRoundDetail OutingRound { get; protected set; }
        public PlayerRoundDetail PlayerRound { get; protected set; }
        public UserProfile UserProfile { get; protected set; }
        public IList<SideGameChallenge> Challenges { get; protected set; } = new List<SideGameChallenge>();

        public string RoundInfo => OutingRound?.CreatedBy == null
            ? "Join round"
            : $"Join {OutingRound.CreatedBy.GetName()}'s round";
        public string GolfCourseName => OutingRound?.GolfCourseSummary?.CourseName ?? PlayerRound?.GolfCourse?.CourseName;
        public string TeeMakerDetails => PlayerRound?.MarkerName;
        public string RoundOwnerInitials => OutingRound?.CreatedBy?.GetInitials();
        public string RoundOwnerAvatarUrl => PhotoRepository?.GetPhotoWebUrl(OutingRound?.CreatedBy?.AvatarUri);

        /// <summary>
        /// The round is scored with handicaps when its percentage is above 0.
        /// </summary>
        public bool IsHandicapScoring => (PlayerRound?.HandicapPercentage ?? OutingRound?.HandicapPercentage ?? 0) > 0;
        public bool IsLinkedHandicap { get; set; }
        public bool LinkedHandicapEnabled { get; set; }
        public string HandicapLabel => TextResource.Handicap;

        /// <summary>
        /// The handicap the golfer plays the round with; the profile's to begin with.
        /// </summary>
        public float ManualHandicap { get; set; }
        public string ManualHandicapDisplay => ManualHandicap.HandicapText();

        public QuickRoundJoinViewModel(IQuickRoundJoinViewManager viewManager) : base(viewManager)
        {
            GolfOutingsService = Locator.Get<IGolfOutingsService>();
            InvitesService = Locator.Get<IInvitesService>();
            AuthService = Locator.Get<IAuthenticationService>();
            RoundsService = Locator.Get<IPlayerRoundsService>();
            SideGamesService = Locator.Get<ISideGamesService>();
            ChallengesService = Locator.Get<ISideGameChallengesService>();
            RoundScoringService = Locator.Get<IRoundScoringService>();
            PhotoRepository = Locator.Get<IBitmapPhotoRepository>();
        }

        public void Initialize()
        {
            ExecuteLoadingTask(async () =>
            {
                UserProfile = await AuthService.GetUserProfileAsync(false);
                OutingRound = await GolfOutingsService.GetGolfOutingRoundAsync(ViewManager.OutingID, ViewManager.OutingRoundID);

                // The invitee's own round; the outing round also lists rounds they are challenged on.
                var playerRounds = OutingRound?.PlayerRounds;
                PlayerRound = playerRounds?.FirstOrDefault(x => x.PlayerCustomerId == ViewManager.InviteeID) ?? playerRounds?.FirstOrDefault();
                ManualHandicap = UserProfile?.Handicap ?? PlayerRound?.PlayerRawHandicap ?? 0;

                Challenges = await GetChallenges();

                RunOnUiThread(() =>
                {
                    ViewManager.ReloadUI();
                    ViewManager.LoadItems();
                });
            });
        }

        public void PerformPrimaryAction()
        {
            ExecuteLoadingTask(async () =>
            {
                if (PlayerRound?.IsFinalized ?? false)
                {
                    RunOnUiThread(ViewManager.ContinueToShowScorecard);
                    return;
                }

                await CommitChallenges();
                await CommitPlayerRoundChanges();
                await RoundScoringService.ResumePlayerRound(PlayerRound?.PlayerRoundId ?? 0);

                var roundGame = await RoundScoringService.GetRoundGame();
                if (roundGame != null)
                {
                    roundGame.GolfOutingRound = OutingRound;
                }

                RunOnUiThread(() => ViewManager.ContinueToActiveRoundView(RoundStartingView.ScoreView));
            });
        }

        public void PerformSecondaryAction()
        {
            ExecuteLoadingTask(async () =>
            {
                await InvitesService.DeclineInviteAsync(InviteType.CompeteGolfOuting, ViewManager.OutingID);

                RunOnUiThread(() =>
                {
                    ViewManager.CloseView();
                    ViewManager.NavigateToPlayTab();
                });
            });
        }

        public override void HandleError(Exception error)
        {
            if (ErrorUtil.TryHandleError(error, null))
            {
                return;
            }

            base.HandleError(error);
        }

        protected async Task<IList<SideGameChallenge>> GetChallenges()
        {
            var sharedScorecardId = PlayerRound?.SharedScorecardId;
            if (sharedScorecardId == null)
            {
                return new List<SideGameChallenge>();
            }

            var sharedScorecard = await RoundsService.GetSharedScorecardAsync(sharedScorecardId.Value);
            var sideGameIds = sharedScorecard?.SideGameIds;
            var sideGames = sideGameIds == null ? null : await SideGamesService.GetSideGamesAsync(sideGameIds);

            return sideGames?
                .SelectMany(x => x.Challenges?.Select(y => CreateSideGameChallenge(x, y)) ?? Enumerable.Empty<SideGameChallenge>())
                .ToList() ?? new List<SideGameChallenge>();
        }

        protected SideGameChallenge CreateSideGameChallenge(
            CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame.CasualPlaySideGameDetail sideGame,
            CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.Challenge challenge)
        {
            var item = new SideGameChallenge { SideGame = sideGame, Challenge = challenge };
            item.OnMoreInfoAction = () => RunOnUiThread(() => ViewManager.PresentDialog(item));
            return item;
        }

        /// <summary>
        /// Each wager is accepted or dismissed as its switch stands; one failure stops the join.
        /// </summary>
        protected async Task CommitChallenges()
        {
            var tasks = Challenges.Select(x => x.IsAccepted
                ? ChallengesService.AcceptSideGameChallengeStakesAsync(x.Challenge)
                : ChallengesService.DismissSideGameChallengeStakesAsync(x.Challenge));

            await Task.WhenAll(tasks);
        }

        protected async Task CommitPlayerRoundChanges()
        {
            var request = PlayerRound?.CreateUpdateRoundRequest();
            request.PlayerHandicap = ManualHandicap;
            await RoundsService.UpdatePlayerRoundAsync(PlayerRound?.PlayerRoundId ?? 0, request);
        }
    }
}
