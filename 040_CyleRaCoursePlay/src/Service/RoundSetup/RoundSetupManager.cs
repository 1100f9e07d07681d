using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.CoursePlay.Service.ScoringFriend;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Service.RoundSetup
{
    /// <summary>
    /// The round being set up: course, tee, starting hole, golfers, teams and game, and starting
    /// it as the round in progress.
    /// </summary>
    public class RoundSetupManager
    {
        public const int MaxGolfers = 4;

        private readonly IAuthenticationService authService;
        private readonly ICoursePlayCache cache;
        private readonly IRoundScoringService roundScoringService;
        private readonly CourseHoleLookupService courseHoleLookupService;
        private ICourseDetailPresenter courseDetailPresenter;
        private IRoundDetailPresenter roundDetailPresenter;
        private IGameDetailPresenter gameDetailPresenter;
        private int loadingCourseDetail;
        private int loadingRoundDetail;

        public RoundSetupManager(IAuthenticationService authService, ICoursePlayCache cache, IRoundScoringService roundScoringService,
            CourseHoleLookupService courseHoleLookupService, IScoringFriendApi friendApi)
        {
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
            this.roundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            this.courseHoleLookupService = courseHoleLookupService ?? throw new ArgumentNullException(nameof(courseHoleLookupService));
            ScoringFriendService = new ScoringFriendService(friendApi, cache, MaxGolfers - 1);
        }

        public ScoringFriendService ScoringFriendService { get; }

        public int MaxPlayersAllowed => MaxGolfers;

        public string SelectedCourseId { get; set; }
        public TeeDetail SelectedTeeDetail { get; set; }
        public int StartingHole { get; set; } = 1;
        public ScoringSettings ScoringSettings { get; set; } = new ScoringSettings();

        public ScoringTypeEnum SelectedScoring
        {
            get => ScoringSettings.ScoringType.Key;
            set => ScoringSettings.ScoringType = ScoringType.GetScoringType(value);
        }

        public UserProfile CyleRaUser { get; private set; }
        public User ScoringUser { get; private set; }
        public ScoringGender ScoringUserGender =>
            CyleRaUser?.Gender == CyleRa.Mobile.Models.Enumerations.Gender.Female ? ScoringGender.Female : ScoringGender.Male;

        public IList<Friend> FriendsInPlay { get; set; } = new List<Friend>();

        /// <summary>
        /// The ids of the golfers in the first team; the others make the second.
        /// </summary>
        public IList<int> Team1UserIds { get; set; } = new List<int>();

        public int TotalFriendCount => ScoringFriendService.Friends.Count;

        public bool IsStartingRound { get; private set; }
        public bool IsLoadingCourseDetail() => loadingCourseDetail > 0;
        public bool IsLoadingRoundDetail() => loadingRoundDetail > 0 || ScoringFriendService.IsLoading();

        /// <summary>
        /// Forgets the signed-in golfer and the golfers in play, so the next setup loads them again.
        /// </summary>
        public void ClearCache()
        {
            CyleRaUser = null;
            ScoringUser = null;
            FriendsInPlay = new List<Friend>();
            Team1UserIds = new List<int>();
        }

        public void AddFriendInPlay(Friend friend)
        {
            if (FriendsInPlay.Count < MaxGolfers - 1 && FriendsInPlay.All(f => f.Id != friend.Id))
                FriendsInPlay = FriendsInPlay.Concat(new[] { friend }).ToList();
        }

        public void RemoveFriendInPlay(Friend friend)
        {
            FriendsInPlay = FriendsInPlay.Where(f => f.Id != friend.Id).ToList();
            Team1UserIds.Remove(friend.Id);
        }

        /// <summary>
        /// Reloads the golfers and keeps the golfers in play up to date with them.
        /// </summary>
        public async void RefreshScoringFriends()
        {
            try
            {
                var friends = await ScoringFriendService.LoadScoringFriendsAsync();
                FriendsInPlay = FriendsInPlay.Select(f => friends.FirstOrDefault(n => n.Id == f.Id)).Where(f => f != null).ToList();
                roundDetailPresenter?.UpdateLoadingUi();
            }
            catch (Exception e)
            {
                roundDetailPresenter?.OnRoundDetailException(e);
            }
        }

        /// <summary>
        /// Handicap scoring needs a handicap for the user and for every golfer in play.
        /// </summary>
        public bool IsGolferHandicapsDefined() =>
            (CyleRaUser?.Handicap ?? ScoringUser?.Handicap) != null && FriendsInPlay.All(f => f.Handicap.HasValue);

        public IMinimalCourseInformation GetCachedMinimalInformation(string courseId) =>
            int.TryParse(courseId, out var id) ? CourseHoleLookupService.ToMinimalInformation(courseHoleLookupService.GetCachedCourseDetail(id)) : null;

        public ICourseDetailPresenter CourseDetailPresenter
        {
            get => courseDetailPresenter;
            set
            {
                if (courseDetailPresenter != null)
                    courseDetailPresenter.QueryCourseDetailEvent -= OnQueryCourseDetail;
                courseDetailPresenter = value;
                if (courseDetailPresenter != null)
                    courseDetailPresenter.QueryCourseDetailEvent += OnQueryCourseDetail;
            }
        }

        public IRoundDetailPresenter RoundDetailPresenter
        {
            get => roundDetailPresenter;
            set
            {
                if (roundDetailPresenter != null)
                    roundDetailPresenter.QueryRoundDetailEvent -= OnQueryRoundDetail;
                roundDetailPresenter = value;
                if (roundDetailPresenter != null)
                    roundDetailPresenter.QueryRoundDetailEvent += OnQueryRoundDetail;
            }
        }

        public IGameDetailPresenter GameDetailPresenter
        {
            get => gameDetailPresenter;
            set
            {
                if (gameDetailPresenter != null)
                    gameDetailPresenter.OnStartRoundEvent -= OnStartRound;
                gameDetailPresenter = value;
                if (gameDetailPresenter != null)
                    gameDetailPresenter.OnStartRoundEvent += OnStartRound;
            }
        }

        private async void OnQueryCourseDetail(object sender, StringEventArgs e)
        {
            Interlocked.Increment(ref loadingCourseDetail);
            courseDetailPresenter?.UpdateLoadingUi();
            try
            {
                SelectedCourseId = e.Value;
                var detail = await courseHoleLookupService.GetCourseDetailAsync(int.Parse(e.Value));
                courseDetailPresenter?.OnCourseDetail(CourseHoleLookupService.ToMinimalInformation(detail),
                    CourseHoleLookupService.ToTeeDetails(detail), CourseHoleLookupService.ToScorecard(detail));
            }
            catch (Exception ex)
            {
                courseDetailPresenter?.OnCourseDetailException(ex);
            }
            finally
            {
                Interlocked.Decrement(ref loadingCourseDetail);
                courseDetailPresenter?.UpdateLoadingUi();
            }
        }

        /// <summary>
        /// Loads the signed-in user, the scoring account and golfers, and the course's tees; the
        /// first tee is taken when none is chosen.
        /// </summary>
        private async void OnQueryRoundDetail(object sender, StringEventArgs e)
        {
            Interlocked.Increment(ref loadingRoundDetail);
            roundDetailPresenter?.UpdateLoadingUi();
            try
            {
                if (!await authService.IsAuthenticated())
                {
                    roundDetailPresenter?.OnAuthenticationRequired(RoundSetupResource.RoundDetailScreenTitle, RoundSetupResource.RoundDetailLoginRequiredMessage,
                        RoundSetupResource.RoundDetailLoginRequiredAction, RoundSetupResource.RoundDetailCreateAccountAction);
                    return;
                }

                CyleRaUser = await authService.GetUserProfileAsync();
                ScoringUser = (await cache.GetScoringUserAsync())?.User;
                await ScoringFriendService.LoadScoringFriendsAsync();

                SelectedCourseId = e.Value;
                var detail = await courseHoleLookupService.GetCourseDetailAsync(int.Parse(e.Value));
                var tees = CourseHoleLookupService.ToTeeDetails(detail);
                if (SelectedTeeDetail == null || tees.All(t => t.Name != SelectedTeeDetail.Name))
                    SelectedTeeDetail = tees.FirstOrDefault();
                roundDetailPresenter?.OnRoundDetail(CourseHoleLookupService.ToMinimalInformation(detail), tees);
            }
            catch (KeyNotFoundException)
            {
                roundDetailPresenter?.OnServerError(RoundSetupResource.RoundDetailScreenTitle, RoundSetupResource.RoundDetailNoScoringAccount,
                    RoundSetupResource.RoundDetailServerErrorAction);
            }
            catch (Exception ex)
            {
                roundDetailPresenter?.OnRoundDetailException(ex);
            }
            finally
            {
                Interlocked.Decrement(ref loadingRoundDetail);
                roundDetailPresenter?.UpdateLoadingUi();
            }
        }

        private async void OnStartRound(object sender, EventArgs e)
        {
            if (ScoringSettings.ScoringType.IsTeamEvent && Team1UserIds.Count == 0)
            {
                gameDetailPresenter?.DefineTeams();
                return;
            }

            IsStartingRound = true;
            gameDetailPresenter?.UpdateLoadingUi();
            try
            {
                var round = await CreateRoundAsync();
                await roundScoringService.SaveRoundAsync(round);
                await cache.SaveLastHoleNumberViewedAsync(StartingHole);
                gameDetailPresenter?.ContinueToStartRound();
            }
            catch (Exception ex)
            {
                gameDetailPresenter?.OnStartRoundException(ex);
            }
            finally
            {
                IsStartingRound = false;
                gameDetailPresenter?.UpdateLoadingUi();
            }
        }

        /// <summary>
        /// The game of the chosen scoring type over the course's holes, with the user first.
        /// </summary>
        public async Task<RoundGame> CreateRoundAsync()
        {
            var courseId = int.Parse(SelectedCourseId);
            var detail = await courseHoleLookupService.GetCourseDetailAsync(courseId);
            var card = CourseHoleLookupService.ToScorecard(detail).MaleScorecard.First();
            if (card.Pars.Count == 0)
                throw new ScorecardNotAvailableException();
            var holes = card.Pars.Select((par, i) => (IHoleInfo)new HoleInfo { HoleNumber = i + 1, HolePar = par, HoleHandicap = card.Handicaps[i] }).ToList();
            var features = await courseHoleLookupService.GetHoleFeaturesAsync(courseId);

            var user = new PlayerUser
            {
                Id = ScoringUser?.Id ?? 0,
                Name = CyleRaUser?.FirstName,
                Email = CyleRaUser?.EmailAddress,
                Gender = ScoringUserGender,
                Handicap = CyleRaUser?.Handicap ?? ScoringUser?.Handicap ?? 0,
                PhotoUrl = ScoringUser?.PhotoUrl,
            };
            var players = new List<IPlayer> { user };
            players.AddRange(FriendsInPlay.Select(f => new PlayerFriend { Id = f.Id, Name = f.Name, Email = f.EmailAddress, Gender = f.Gender, Handicap = f.Handicap ?? 0, PhotoUrl = f.PhotoUrl }));

            var settings = ScoringSettings;
            var slope = new SlopeInfo { TeeDetail = SelectedTeeDetail };
            var stats = new StatTracking
            {
                IsTrackPutts = settings.IsTrackPutts,
                IsTrackFairways = settings.IsTrackFairways,
                IsTrackGreens = settings.IsTrackGreens,
                IsTrackPenalties = settings.IsTrackPenalties,
                IsTrackBunkers = settings.IsTrackBunkers,
                IsHandicapScoring = settings.IsHandicapScoring,
                IsPickups = settings.IsPickups,
                IsCarryovers = settings.IsCarryover,
                SkinValue = settings.SkinValue,
            };
            int? percentage = settings.ScoringType.IsAllowHandicapPercentage ? settings.HandicapPercentage : (int?)null;
            var teams = new List<ITeam>
            {
                new Team { Id = 1, Players = players.Where(p => Team1UserIds.Contains(p.Id)).ToList() },
                new Team { Id = 2, Players = players.Where(p => !Team1UserIds.Contains(p.Id)).ToList() },
            };

            RoundGame round;
            switch (settings.ScoringType.Key)
            {
                case ScoringTypeEnum.MatchPlay:
                    var matchPlay = new MatchPlayGame();
                    matchPlay.Initialize(holes, players, slope, settings.IsPickups, stats, settings.IsHandicapScoring, percentage);
                    round = matchPlay;
                    break;
                case ScoringTypeEnum.IndividualSkins:
                    var skins = new IndividualSkinsGame();
                    skins.Initialize(holes, players, slope, settings.SkinValue, settings.IsCarryover, stats, settings.IsHandicapScoring, percentage);
                    round = skins;
                    break;
                case ScoringTypeEnum.TeamSkins:
                    var teamSkins = new TeamSkinsGame();
                    teamSkins.Initialize(holes, teams, slope, settings.SkinValue, settings.IsCarryover, stats, settings.IsHandicapScoring, percentage);
                    round = teamSkins;
                    break;
                case ScoringTypeEnum.TeamFourball:
                case ScoringTypeEnum.TeamFoursome:
                case ScoringTypeEnum.TeamGreensome:
                    AllowPickupsTeamGame teamGame = settings.ScoringType.Key == ScoringTypeEnum.TeamFourball ? new FourballGame()
                        : settings.ScoringType.Key == ScoringTypeEnum.TeamFoursome ? (AllowPickupsTeamGame)new FoursomeAlternateShotGame() : new GreensomeAlternateShotGame();
                    teamGame.Initialize(holes, teams, slope, settings.IsPickups, stats, settings.IsHandicapScoring, percentage);
                    round = teamGame;
                    break;
                default:
                    round = settings.ScoringType.Key == ScoringTypeEnum.StandardStableford ? new StablefordGame()
                        : settings.ScoringType.Key == ScoringTypeEnum.ModifiedStableford ? new ModifiedStablefordGame() : (RoundGame)new StrokePlayGame();
                    round.Initialize(holes, players, slope, stats, settings.IsHandicapScoring, percentage);
                    break;
            }

            round.CourseInformation = new CourseInfo
            {
                CourseId = SelectedCourseId,
                CourseName = detail.DisplayName ?? detail.CourseName,
                CourseFullAddress = CourseHoleLookupService.ToMinimalInformation(detail).Address,
                FeatureCoordinatesByHole = features.GroupBy(f => f.HoleNumber).ToDictionary(g => g.Key, g => (HoleFeatureCoordinates)g.First()),
            };
            round.LastHoleNumberViewed = StartingHole;
            return round;
        }

        /// <summary>
        /// The scoring course of a booking facility: the course near it that names the facility,
        /// or an empty string.
        /// </summary>
        public async Task<string> GetCourseIdByFacility(int applicationId, FacilityDetail facility, ICourseAppsScoringService courseAppsScoringService,
            CourseHoleLookupService lookupService)
        {
            var list = await courseAppsScoringService.GetCourseListAsync(applicationId, (decimal)facility.Latitude, (decimal)facility.Longitude, 5, (int)Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses.DistanceUnit.Miles, null);
            var match = list?.Items?.Select(i => i.Data).FirstOrDefault(c => c?.CyleRaFacilityId == facility.ID);
            if (match == null)
                return string.Empty;
            lookupService.CacheCourseDetail(match);
            return match.CourseId.ToString();
        }
    }
}
