using System.Collections.Generic;
using CyleRa.CoursePlay.Scoring.Score;
using Newtonsoft.Json;
using Xunit;

namespace Tests.CoursePlay
{
    public class RoundResumeTests
    {
        [Fact]
        public void RoundKeptOnTheDeviceResumesWithItsScores()
        {
            var game = new MatchPlayGame();
            game.Initialize(RoundGameTests.NineHoles(), new List<IPlayer> { RoundGameTests.P(1, 12), RoundGameTests.P(2, 18) }, RoundGameTests.Slope(), useHandicapScoring: true);
            RoundGameTests.Play(game, 1, 4, 3);
            game.SetScoresPerHoleAndId(2, 2, 4, 1, "Left", 1, 0);

            // The settings the app registers for the device cache.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            var resumed = (MatchPlayGame)JsonConvert.DeserializeObject<RoundGame>(JsonConvert.SerializeObject(game, typeof(RoundGame), settings), settings);

            Assert.Equal(System.Tuple.Create<int?, int?, string, int?, int?>(4, 1, "Left", 1, 0), resumed.GetScoresPerHoleAndId(2, 2));
            Assert.Equal(6, resumed.CourseHandicapsPerId[2]);
            Assert.Equal(game.GetNetToParPerId(2), resumed.GetNetToParPerId(2));
            Assert.Equal(1, resumed.MainPlayerId);
        }
    }
}
