/*
 * Builds a per-player scorecard for individually scored games from the hole and player
 * dictionaries and per-hole score lookups held by RoundGame. Winners are resolved first. Then
 * every player gets one entry for each hole in the game, and both go into a PlayerScorecard.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay.Scoring.Converter;
using CyleRa.CoursePlay.Scoring.Score.Game;
using Newtonsoft.Json;

namespace CyleRa.CoursePlay.Scoring.Score
{
     /// <summary>
    /// Game with individual players
    /// </summary>
    public abstract class IndividualGame : RoundGame
    {
        protected IndividualGame(): base()
        {

        }

        /// <summary>
        /// Takes over the other game's dictionaries by reference, so score changes made through
        /// either game are seen by both.
        /// </summary>
        protected IndividualGame(RoundGame roundGame): base(roundGame)
        {

        }

        public override BaseScorecard GetScorecard()
        {
            var winners = GetWinners();

            // The scorecard's hole list is sorted by hole number, while the per-player entries
            // below follow the dictionary's enumeration order.
            var holes = Holes.Select(h => h.Value).OrderBy(h => h.HoleNumber).ToList();
            var playersScoring = new List<PlayerScoring>();
            foreach (var player in Players)
            {
                var holesScorings = new List<HoleScoring>();
                foreach (var holeInfo in Holes)
                {
                    // For a hole with no recorded strokes, StrokeScore is -1, while GrossScore and
                    // NetScore become 0 through the null fallback.
                    holesScorings.Add(new HoleScoring
                    {
                        HoleNumber = holeInfo.Value.HoleNumber,
                        StrokeScore = this.GetStrokesPerHoleAndId(holeInfo.Value.HoleNumber, player.Value.Id),
                        GrossScore = this.GetGrossScoreByHoleNumberById(holeInfo.Value.HoleNumber, player.Value.Id) ?? 0,
                        NetScore = this.GetNetScoreByHoleNumberById(holeInfo.Value.HoleNumber, player.Value.Id) ?? 0,
                        StrokeType = GetStrokeTypePerHole(holeInfo.Value.HoleNumber, player.Value.Id)
                    });
                }

                playersScoring.Add(new PlayerScoring()
                {
                    Player = player.Value,
                    HolesScoring = holesScorings
                });
            }

            var scorecard = new PlayerScorecard()
            {
                SlopeInfo = SlopeInfo,
                Holes = holes,
                UseHandicapScoring = UseHandicapScoring,
                Winners = winners,
                GameScoring = playersScoring
            };

            return scorecard;
        }
    }
}
