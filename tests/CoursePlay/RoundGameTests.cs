using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;
using Xunit;

namespace Tests.CoursePlay
{
    public class RoundGameTests
    {
        // Nine holes: par 4,3,5,4,4,3,5,4,4 (36), stroke index 1..9.
        static readonly int[] Pars = { 4, 3, 5, 4, 4, 3, 5, 4, 4 };

        internal static IList<IHoleInfo> NineHoles() =>
            Pars.Select((p, i) => (IHoleInfo)new HoleInfo { HoleNumber = i + 1, HolePar = p, HoleHandicap = i + 1 }).ToList();

        internal static ISlopeInfo Slope() => new SlopeInfo { TeeDetail = new TeeDetail { SlopeMen = 113, SlopeWomen = 113 } };

        internal static Player P(int id, double handicap = 0) => new Player { Id = id, Name = "P" + id, Handicap = handicap };

        internal static void Play(RoundGame game, int id, params int[] strokes)
        {
            for (int h = 0; h < strokes.Length; h++)
                game.SetScoresPerHoleAndId(h + 1, id, strokes[h], 2, "hit", 0, 0);
        }

        [Fact]
        public void StrokePlayRoundGivesScorecardWithTotalsAndWinner()
        {
            var game = new StrokePlayGame();
            game.Initialize(NineHoles(), new List<IPlayer> { P(1, 9), P(2) }, Slope(), new StatTracking(), true, null);
            Play(game, 1, 5, 4, 6, 5, 5, 4, 6, 5, 5); // 45 gross, one stroke a hole: 36 net
            Play(game, 2, 4, 3, 5, 4, 5, 3, 5, 4, 5); // 38

            Assert.Equal(9, game.GetToParPerId(1));
            Assert.True(game.IsAllScorecardsComplete);
            var card = Assert.IsType<PlayerScorecard>(game.GetScorecard());
            var first = card.GameScoring.Single(s => s.Player.Id == 1);
            Assert.Equal(45, first.TotalGross);
            Assert.Equal(36, first.TotalNet);
            Assert.Equal(StrokeType.Bogey, first.HolesScoring[0].StrokeType);
            Assert.Equal(0, card.GetNetToPar(1));
            Assert.Equal(new[] { 1 }, card.Winners.Select(w => w.Id));
        }

        [Fact]
        public void MatchPlayGivesStrokesOnlyToTheHigherHandicap()
        {
            var game = new MatchPlayGame();
            game.Initialize(NineHoles(), new List<IPlayer> { P(1, 12), P(2, 18) }, Slope(), useHandicapScoring: true);
            Play(game, 1, 4, 3, 5, 4, 4, 3, 5, 4, 4);
            Play(game, 2, 5, 4, 5, 4, 4, 3, 5, 4, 4);

            Assert.Equal(0, game.CourseHandicapsPerId[1]);
            Assert.Equal(6, game.CourseHandicapsPerId[2]);
            var card = (PlayerScorecard)game.GetScorecard();
            Assert.Equal(36, card.GameScoring.Single(s => s.Player.Id == 1).TotalNet);
            Assert.Equal(32, card.GameScoring.Single(s => s.Player.Id == 2).TotalNet);
            Assert.Equal(2, card.Winners.Single().Id);
        }

        [Fact]
        public void StablefordAndSkinsScorecardsShowUnplayedHolesAsEmpty()
        {
            var stableford = new StablefordGame();
            stableford.Initialize(NineHoles(), new List<IPlayer> { P(1), P(2) }, Slope(), new StatTracking(), false, null);
            Play(stableford, 1, 4, 2);
            var card = (PlayerScorecard)stableford.GetScorecard();
            var holes = card.GameScoring.Single(s => s.Player.Id == 1).HolesScoring;
            Assert.Equal(StrokeType.Birdie, holes[1].StrokeType);
            Assert.Equal(StrokeType.DidNotPlay, holes[2].StrokeType);
            Assert.Equal(0, holes[2].GrossScore);
            Assert.False(stableford.IsMainPlayerScorecardComplete);

            var skins = new IndividualSkinsGame();
            Assert.Throws<System.ArgumentException>(() => skins.Initialize(NineHoles(), new List<IPlayer> { P(1), P(2) }, Slope(), skinValue: 0));
            skins.Initialize(NineHoles(), new List<IPlayer> { P(1), P(2), P(3) }, Slope(), skinValue: 5);
            Play(skins, 3, 3);
            Assert.Equal(3, ((PlayerScorecard)skins.GetScorecard()).GameScoring.Count);
        }

        [Fact]
        public void FourballScorecardGroupsPlayersByTeamAndNamesTheWinningTeam()
        {
            var game = new FourballGame();
            game.Initialize(NineHoles(), new List<ITeam>
            {
                new Team { Id = 1, Players = new List<IPlayer> { P(11), P(12) } },
                new Team { Id = 2, Players = new List<IPlayer> { P(21), P(22) } },
            }, Slope());
            Play(game, 11, 4, 3, 5, 4, 4, 3, 5, 4, 4);
            Play(game, 12, 5, 4, 6, 5, 5, 4, 6, 5, 5);
            Play(game, 21, 3, 3, 5, 4, 4, 3, 5, 4, 4);
            Play(game, 22, 6, 4, 6, 5, 5, 4, 6, 5, 5);

            Assert.True(game.IsTeamEvent);
            var card = Assert.IsType<TeamScorecard<TeamScoring>>(game.GetScorecard());
            Assert.Equal(new[] { 1, 2 }, card.GameScoring.Select(t => t.TeamId));
            Assert.Equal(new[] { 11, 12 }, card.GameScoring[0].Players.Select(p => p.Id));
            Assert.Equal(35, card.GameScoring[1].PlayersScoring[0].TotalGross);
            Assert.Equal(new[] { 2 }, card.TeamsWinner);
            Assert.False(card.IsDraw);
        }

        [Fact]
        public void AlternateShotScorecardPlaysOneBallPerTeamWithTheTeamHandicap()
        {
            var game = new FoursomeAlternateShotGame();
            game.Initialize(NineHoles(), new List<ITeam>
            {
                new Team { Id = 1, Players = new List<IPlayer> { P(11, 10), P(12, 20) } },
                new Team { Id = 2, Players = new List<IPlayer> { P(21, 0), P(22, 0) } },
            }, Slope(), useHandicapScoring: true, handicapPercentage: null);
            Play(game, 11, 5, 4, 6, 5, 5, 4, 6, 5, 5); // 45
            Play(game, 22, 4, 4, 6, 5, 5, 4, 6, 5, 4); // 43

            // Team 1: average 15, course handicap 15 at half = 7 strokes over the hardest holes.
            Assert.Equal(7, game.CourseHandicapsPerId[1]);
            var card = Assert.IsType<TeamScorecard<GroupScoring>>(game.GetScorecard());
            Assert.Equal(45, card.GameScoring[0].TotalGross);
            Assert.Equal(38, card.GameScoring[0].TotalNet);
            Assert.Equal(43, card.GameScoring[1].TotalNet);
            Assert.Equal(new[] { 1 }, card.TeamsWinner);
        }
    }
}
