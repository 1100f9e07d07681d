/*
 * Loads the signed-in user's social profile, recent round scores, lifetime score stats and
 * achievements for a profile tab, and formats them for display. ReloadView runs on a background
 * task and fetches these only when the user is authenticated. The order is profile first, then
 * scoring data, then achievements, and each step tells the view manager to update on the UI
 * thread. A missing profile stops the sequence and shows its own alert instead of the generic
 * error handling. The view model listens for auth events from construction until Dispose and
 * clears the friend-request cache when auth changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Account.ViewManagers;
using CyleRa.Compete.Achievements.Interfaces;
using CyleRa.Compete.Achievements.Model;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Features.Base.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Social.Media;
using Cylera.Social.Model;
using CyleRa.Social.Services;
using Cylera.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Account.ViewModels
{
    public class CompeteTabProfileViewModel : BaseViewModel, IAuthServiceEventHandler
    {
        protected ICompeteTabProfileViewManager ViewManager { get; }

        protected IAuthenticationService AuthService { get; }

        protected ISocialProfileService SocialProfileService { get; }

        protected IFriendRequestService FriendRequestService { get; }

        protected IAchievementService AchievementService { get; }

        protected IPlayerRoundsService RoundsService { get; }

        protected IPlayerRoundStatsService StatsService { get; }

        protected IBitmapPhotoRepository PhotoRepository { get; }

        protected AuthServiceEventListener AuthServiceListener { get; }

        public SocialProfile UserProfile { get; protected set; }

        public GetPlayerRoundStatsSummaryResponse StatsSummary { get; protected set; }

        public IList<PlayerRoundSummary> RecentRounds { get; protected set; }

        public IList<Achievement> Achievements { get; protected set; }

        /// <summary>
        /// Passed as the page size of the recent-rounds request.
        /// </summary>
        public int MaxRecentScoresLoaded { get; set; } = 5;

        public int MaxFriendSuggestions { get; set; } = 10;

        public int MaxAchievementsLoaded { get; set; } = 10;

        /// <summary>
        /// A score string shows a dash when its value is missing or not above zero. The average is
        /// rounded to a whole number, with halves rounded away from zero.
        /// </summary>
        public string BestScore => GetScoreStringValue(StatsSummary?.RoundLifetimeAverages?.BestTotalGross);

        public string AverageScore => GetScoreStringValue(StatsSummary?.RoundLifetimeAverages?.AverageGrossStrokesUnRounded);

        public string WorstScore => GetScoreStringValue(StatsSummary?.RoundLifetimeAverages?.WorstTotalGross);

        /// <summary>
        /// Each access builds a new list from RecentRounds, and rounds with no gross stroke total
        /// appear as 0.
        /// </summary>
        public IList<int> RecentScores => RecentRounds?.Select(GetRoundDataScore)?.ToList();

        public IList<AchievementViewItem> AchivementItems => Achievements?.Select(GetAchievementViewItem)?.ToList();

        /// <summary>
        /// Both flags are true when the source list is null or empty.
        /// </summary>
        public bool RecentScoresHidden => (RecentRounds?.Count ?? 0) == 0;

        public bool AchievementsHidden => (Achievements?.Count ?? 0) == 0;

        public CompeteTabProfileViewModel(
            ICompeteTabProfileViewManager viewManager,
            IAuthenticationService authService,
            ISocialProfileService socialProfileService,
            IFriendRequestService friendRequestService,
            IAchievementService achievementService,
            IPlayerRoundsService roundsService,
            IPlayerRoundStatsService statsService,
            IBitmapPhotoRepository photoRepository)
            : base(viewManager)
        {
            // Every dependency is required, and a null argument throws before the auth listener is
            // registered.
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            SocialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(socialProfileService));
            FriendRequestService = friendRequestService ?? throw new ArgumentNullException(nameof(friendRequestService));
            AchievementService = achievementService ?? throw new ArgumentNullException(nameof(achievementService));
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
            StatsService = statsService ?? throw new ArgumentNullException(nameof(statsService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));

            // Auth events are subscribed here and unsubscribed in Dispose.
            AuthServiceListener = new AuthServiceEventListener(this);
            AuthServiceListener.RegisterAuthServiceEvents(AuthService);
        }

        public override void Dispose()
        {
            base.Dispose();

            AuthServiceListener.UnregisterAuthServiceEvents(AuthService);
        }

        public void Initialize()
        {
            ReloadView(true);
        }

        public void Refresh()
        {
            ReloadView(false);
        }

        public override void HandleError(Exception error)
        {
            // A missing profile gets its own alert and skips the base handler. Every other error
            // goes to the base handler.
            if (error is BaseProfileViewModel<object>.ProfileNullException)
            {
                var alert = new Alert.Builder()
                    .SetTitle(TextResource.ErrorTitleMissingUserProfile)
                    .SetMessage(TextResource.ErrorMessageMissingUserProfile);
                PresentAlert(alert.Build());
                return;
            }

            base.HandleError(error);
        }

        protected void ReloadView(bool forceFetch = false)
        {
            // This runs off the calling thread, so any UI updates inside must go through
            // RunOnUiThread.
            Task.Run(async () =>
            {
                IsBusy(true);

                try
                {
                    var isAuthed = await AuthService.IsAuthenticated();
                    if (isAuthed)
                    {
                        // The order matters. GetAchievements needs UserProfile, and a null profile
                        // throws here, so the later fetches never run.
                        await GetSocialProfile(forceFetch);
                        await GetScoringData(forceFetch);
                        await GetAchievements(forceFetch);
                    }
                    else
                    {
                        // Signed-out users get OnNotAuthenticated, and none of the data fields
                        // change.
                        RunOnUiThread(ViewManager.OnNotAuthenticated);
                    }
                }
                catch (Exception error)
                {
                    HandleError(error);
                }

                // This line is reached after success or after a handled error, so the busy
                // indicator is cleared either way.
                IsBusy(false);
            });
        }

        protected async Task GetSocialProfile(bool forceFetch = false)
        {
            UserProfile = await SocialProfileService.GetSocialProfile(forceFetch);
            if (UserProfile == null)
            {
                throw new BaseProfileViewModel<object>.ProfileNullException();
            }
        }

        protected async Task GetScoringData(bool forceFetch = false)
        {
            // Both requests start before either is awaited, so they run at the same time. Reading
            // Result after WhenAll does not block.
            var roundsTask = RoundsService.GetPlayerRoundsAsync(1, MaxRecentScoresLoaded, true);
            var statsTask = StatsService.GetPlayerRoundStatisticsAsync(18);
            await Task.WhenAll(roundsTask, statsTask);

            // Rounds are sorted by tee time ascending, so the oldest loaded round comes first. A
            // null response or item list leaves RecentRounds null.
            RecentRounds = roundsTask.Result?.Items
                ?.OrderBy(x => x.TeeTimeUtc)
                ?.ToList();

            StatsSummary = statsTask.Result;

            RunOnUiThread(ViewManager.UpdateScoringSummary);
        }

        protected async Task GetAchievements(bool forceFetch = false)
        {
            if (UserProfile != null)
            {
                // The profile id is needed here, so achievements are fetched only after a profile
                // has loaded. Otherwise the list is cleared.
                Achievements = await AchievementService.GetAchivementsByUser(UserProfile.ProfileId, 0, MaxAchievementsLoaded);
            }
            else
            {
                Achievements = null;
            }

            RunOnUiThread(ViewManager.UpdateAchievements);
        }

        public void OnAuthChangeEventPosted(object sender, EventArgs e)
        {
            FriendRequestService.InvalidateCache();
        }

        public void OnAccountCreateEventPosted(object sender, EventArgs e)
        {
        }

        private string GetScoreStringValue(int? value)
        {
            var score = value ?? 0;
            // For example, 0, a negative value or null gives a dash, and 72 gives "72".
            return score <= 0 ? "—" : $"{score}";
        }

        private string GetScoreStringValue(decimal? value)
        {
            // For example, 88.5 rounds to 89 and 88.4 rounds to 88. A result of zero or less shows
            // a dash.
            var score = (int) Math.Round(value ?? 0, MidpointRounding.AwayFromZero);
            return score <= 0 ? "—" : $"{score}";
        }

        private int GetRoundDataScore(PlayerRoundSummary roundData)
        {
            return roundData.TotalGrossStrokes ?? 0;
        }

        private AchievementViewItem GetAchievementViewItem(Achievement achievement)
        {
            return new AchievementViewItem(achievement);
        }
    }
}
