using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;

namespace CyleRa.CoursePlay.Service.RoundScoring
{
    /// <summary>
    /// The round in progress: kept on the device while it is played, sent to the scoring backend
    /// when it ends with a save.
    /// </summary>
    public interface IRoundScoringService
    {
        Task<RoundGame> ResumeRoundAsync();

        Task SaveRoundAsync(RoundGame round);

        Task<RoundData> EndRoundAsync(RoundGame round, bool save);
    }

    public class RoundScoringService : IRoundScoringService
    {
        static readonly IDictionary<Type, ScoringTypeEnum> ScoringTypeByGame = new Dictionary<Type, ScoringTypeEnum>
        {
            { typeof(StrokePlayGame), ScoringTypeEnum.StrokePlay },
            { typeof(MatchPlayGame), ScoringTypeEnum.MatchPlay },
            { typeof(FourballGame), ScoringTypeEnum.TeamFourball },
            { typeof(FoursomeAlternateShotGame), ScoringTypeEnum.TeamFoursome },
            { typeof(GreensomeAlternateShotGame), ScoringTypeEnum.TeamGreensome },
            { typeof(IndividualSkinsGame), ScoringTypeEnum.IndividualSkins },
            { typeof(TeamSkinsGame), ScoringTypeEnum.TeamSkins },
            { typeof(StablefordGame), ScoringTypeEnum.StandardStableford },
            { typeof(ModifiedStablefordGame), ScoringTypeEnum.ModifiedStableford },
        };

        private readonly ICoursePlayCache cache;
        private readonly IScoringRoundApi roundApi;

        public RoundScoringService(ICoursePlayCache cache, IScoringRoundApi roundApi)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
            this.roundApi = roundApi ?? throw new ArgumentNullException(nameof(roundApi));
        }

        /// <summary>
        /// The round kept on the device, or null when none is in progress.
        /// </summary>
        public Task<RoundGame> ResumeRoundAsync() => cache.LoadSavedRoundAsync();

        public Task SaveRoundAsync(RoundGame round) => cache.SaveRoundAsync(round);

        /// <summary>
        /// With save, holes of an unfinished nine are dropped and the round goes to the backend;
        /// either way the round is no longer in progress.
        /// </summary>
        public async Task<RoundData> EndRoundAsync(RoundGame round, bool save)
        {
            RoundData saved = null;
            if (save)
            {
                round.TrimScorecardsToCompletedNineHoles();
                saved = await roundApi.CreateRoundAsync(ToRoundData(round));
            }
            await cache.ClearSavedRoundAsync();
            return saved;
        }

        public static RoundData ToRoundData(RoundGame round)
        {
            var stats = round.StatTracking ?? new StatTracking();
            var data = new RoundData
            {
                UserId = round.MainPlayerId,
                ScoringType = ScoringTypeByGame[round.GetType()],
                HandicapScoring = round.UseHandicapScoring,
                HandicapPercentage = round.HandicapPercentage / 100d,
                Pickups = stats.IsPickups,
                Carryovers = stats.IsCarryovers,
                SkinValue = stats.SkinValue,
                LogPutts = stats.IsTrackPutts,
                LogFairways = stats.IsTrackFairways,
                LogGreens = stats.IsTrackGreens,
                LogPenalties = stats.IsTrackPenalties,
                LogBunkers = stats.IsTrackBunkers,
            };

            foreach (var player in round.RoundPlayers)
            {
                var isUser = player.Id == round.MainPlayerId;
                Player teamPlayer = isUser ? new PlayerUser() : new PlayerFriend();
                teamPlayer.Id = player.Id;
                teamPlayer.Handicap = player.Handicap;
                data.TeamSetup.Add(new Team { Id = data.TeamSetup.Count + 1, Players = new List<IPlayer> { teamPlayer } });
                if (!isUser)
                {
                    data.Friends.Add(new Friend { Id = player.Id, Name = player.Name, EmailAddress = player.Email, Gender = player.Gender, Handicap = player.Handicap, PhotoUrl = player.PhotoUrl });
                }

                for (int hole = 1; hole <= round.HoleCount; hole++)
                {
                    var (strokes, putts, fairway, bunkers, penalties) = round.GetScoresPerHoleAndId(hole, player.Id).ToValueTuple();
                    if (strokes.GetValueOrDefault(-1) < 0)
                        continue;
                    data.HoleSummaries.Add(new HoleSummary
                    {
                        HoleNumber = hole,
                        FriendId = isUser ? (int?)null : player.Id,
                        Par = round.GetHolePar(hole),
                        HoleHandicap = round.GetHoleHandicap(hole),
                        Score = strokes.Value,
                        Putts = putts,
                        Fairway = string.IsNullOrEmpty(fairway) ? null : fairway,
                        Bunkers = bunkers,
                        Penalties = penalties,
                    });
                }
            }
            return data;
        }
    }
}
