using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using Coordinate = CyleRa.Compete.Library.Coordinate;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    /// <summary>
    /// RoundGameManager extensions.
    /// </summary>
    public static class RoundGameManagerExtensions
    {
        /// <summary>
        /// <see cref="UserLocationStaleThreshold"/> indicates the number of seconds that must pass before a user's
        /// location is considered "stale". This value is used to help determine which location to use when drawing
        /// the play line.
        /// </summary>
        public const float UserLocationStaleThreshold = 300f;

        /// <summary>
        /// Gets the hole feature info for the specified hole.
        /// </summary>
        /// <param name="manager">A <see cref="IRoundGameManager"/> implementation object.</param>
        /// <param name="holeNumber">The hole number.</param>
        public static HoleFeature GetHoleFeature(this IRoundGameManager manager, int holeNumber)
        {
            // A null manager or a missing feature list gives null instead of throwing.
            if (manager == null)
                return null;

            return manager.RoundGame?.HoleFeatures?.GetHoleFeature(holeNumber);
        }

        /// <summary>
        /// Gets the hole feature info for the selected hole.
        /// </summary>
        /// <param name="manager">A <see cref="IRoundGameManager"/> implementation object.</param>
        public static HoleFeature GetHoleFeature(this IRoundGameManager manager)
        {
            var holeNumber = manager?.SelectedHole;
            if (!holeNumber.HasValue)
                return null;

            if (manager == null)
                return null;

            return GetHoleFeature(manager, holeNumber.Value);
        }

        /// <summary>
        /// Gets the hole par for the specified hole number.
        /// </summary>
        public static int? GetHolePar(this IRoundGameManager manager, int holeNumber)
        {
            var playerRound = manager?.RoundGame?.PlayerRound;
            if (playerRound == null)
                return null;

            // Returns null only when there is no round. A hole missing from an existing round
            // throws ArgumentException.
            return playerRound.GetHolePar(holeNumber);
        }

        /// <summary>
        /// Gets the hole par for the selected hole.
        /// </summary>
        /// <param name="manager">A <see cref="IRoundGameManager"/> implementation object.</param>
        public static int? GetHolePar(this IRoundGameManager manager)
        {
            var holeNumber = manager?.SelectedHole;
            if (!holeNumber.HasValue)
                return null;

            // SelectedHole having a value implies manager is not null here.
            return manager.GetHolePar(holeNumber.Value);
        }

        /// <summary>
        /// Gets the hole handicap for the specified hole number.
        /// </summary>
        public static int? GetHoleHandicap(this IRoundGameManager manager, int holeNumber)
        {
            var playerRound = manager?.RoundGame?.PlayerRound;
            if (playerRound == null)
                return null;

            // Returns null only when there is no round. A hole missing from an existing round
            // throws ArgumentException.
            return playerRound.GetHoleHandicap(holeNumber);
        }

        /// <summary>
        /// Gets the hole handicap for the selected hole.
        /// </summary>
        /// <param name="manager">A <see cref="IRoundGameManager"/> implementation object.</param>
        public static int? GetHoleHandicap(this IRoundGameManager manager)
        {
            var holeNumber = manager?.SelectedHole;
            if (!holeNumber.HasValue)
                return null;

            return manager.GetHoleHandicap(holeNumber.Value);
        }

        /// <summary>
        /// Gets the hole centerpoint coordinate.
        /// </summary>
        /// <param name="manager">A <see cref="IRoundGameManager"/> implementation object.</param>
        public static Coordinate? GetHoleCoordinate(this IRoundGameManager manager)
        {
            if (manager == null)
                return null;

            var holeFeature = manager.GetHoleFeature();
            var centerPoint = holeFeature?.GreenCenter;
            // The green center doubles as the hole's coordinate for every distance calculation
            // below.
            return centerPoint?.GetCoordinate();
        }

        /// <summary>
        /// Gets the most accurate "shot" coordinate, which is either the latest device location or the
        /// current hole's teebox location.
        /// </summary>
        /// <param name="manager">A <see cref="IRoundGameManager"/> implementation object.</param>
        public static Coordinate? GetShotCoordinate(this IRoundGameManager manager)
        {
            var holeFeature = manager != null ? manager.GetHoleFeature() : null;
            var holeCenterLocation = manager?.GetHoleCoordinate();
            var teeLocation = holeFeature?.TeeBox?.GetCoordinate();
            // Both the green center and the tee are required, even when a device location exists.
            if (!holeCenterLocation.HasValue || !teeLocation.HasValue)
                return null;

            // determine the most accurate "shot" coordinate by using the device's current location only
            // when it's closer to the green center than the known teebox location.
            // Only include the device location if the location is not positively stale.
            var userLocation = manager?.LastUserLocation;
            var userCoordinate = userLocation?.Coordinate;
            // A missing time falls back to MinValue, which always counts as stale. Time is
            // compared against UtcNow, so it is expected in UTC. Example: with the 300-second
            // threshold, a fix taken 301 seconds ago is ignored.
            var locationIsFresh = (userLocation?.Time ?? System.DateTime.MinValue) > System.DateTime.UtcNow.AddSeconds(-UserLocationStaleThreshold);
            if (userCoordinate.HasValue && locationIsFresh)
            {
                var teeToGreenDistance = Coordinate.GetDistance(teeLocation.Value, holeCenterLocation.Value);
                var userToGreenDistance = Coordinate.GetDistance(userCoordinate.Value, holeCenterLocation.Value);
                // The comparison is strict, so a device exactly as far from the green as the tee
                // uses the tee.
                if (userToGreenDistance < teeToGreenDistance)
                    return userCoordinate;
            }

            return teeLocation;
        }

        /// <summary>
        /// Gets the hole fairway coordinate.
        /// </summary>
        /// <param name="manager">A <see cref="IRoundGameManager"/> implementation object.</param>
        public static Coordinate? GetFairwayCoordinate(this IRoundGameManager manager)
        {
            if (manager == null)
                return null;

            var holeFeature = manager.GetHoleFeature();
            var fairway = holeFeature?.Fairway;
            return fairway?.GetCoordinate();
        }

        /// <summary>
        /// Gets the distance in yards to the center of the green from the most accurate "shot" location, which is determined
        /// by <see cref="GetShotCoordinate"/>.
        /// </summary>
        public static double? GetGreenCenterDistance(this IRoundGameManager manager)
        {
            var shotCoordinate = manager?.GetShotCoordinate();
            var holeCoordinate = manager?.GetHoleCoordinate();
            if (!shotCoordinate.HasValue || !holeCoordinate.HasValue)
                return null;

            return Coordinate.GetDistance(shotCoordinate.Value, holeCoordinate.Value);
        }

        /// <summary>
        /// Gets the distance in yards to the front of the green from the most accurate "shot" location, which is determined
        /// by <see cref="GetShotCoordinate"/>.
        /// </summary>
        public static double? GetGreenFrontDistance(this IRoundGameManager manager)
        {
            var shotCoordinate = manager?.GetShotCoordinate();
            // The front of the green comes straight from the hole feature. A missing front point
            // gives null, not the center.
            var holeCoordinate = manager?.GetHoleFeature()?.GreenFront?.GetCoordinate();
            if (!shotCoordinate.HasValue || !holeCoordinate.HasValue)
                return null;

            return Coordinate.GetDistance(shotCoordinate.Value, holeCoordinate.Value);
        }

        /// <summary>
        /// Gets the distance in yards to the back of the green from the most accurate "shot" location, which is determined
        /// by <see cref="GetShotCoordinate"/>.
        /// </summary>
        public static double? GetGreenBackDistance(this IRoundGameManager manager)
        {
            var shotCoordinate = manager?.GetShotCoordinate();
            // The back of the green comes straight from the hole feature. A missing back point
            // gives null, not the center.
            var holeCoordinate = manager?.GetHoleFeature()?.GreenBack?.GetCoordinate();
            if (!shotCoordinate.HasValue || !holeCoordinate.HasValue)
                return null;

            return Coordinate.GetDistance(shotCoordinate.Value, holeCoordinate.Value);
        }

        /// <summary>
        /// Gets the hole to par value.
        /// </summary>
        public static int? GetHoleToPar(this IRoundGameManager manager)
        {
            var playerRound = manager?.RoundGame?.PlayerRound;
            var holeNumber = manager?.SelectedHole;
            if (playerRound == null || !holeNumber.HasValue)
                return null;

            var roundHole = playerRound.GetRoundHole(holeNumber.Value);
            // A hole not found gives null. A found but unscored hole gives 0.
            return roundHole?.GetGrossToPar();
        }

        /// <summary>
        /// Gets the round gross to par value.
        /// </summary>
        public static int? GetRoundGrossToPar(this IRoundGameManager manager)
        {
            var playerRound = manager?.RoundGame?.PlayerRound;
            return playerRound?.GetGrossToPar();
        }

        /// <summary>
        /// Gets the round net to par value.
        /// </summary>
        public static int? GetRoundNetToPar(this IRoundGameManager manager)
        {
            var playerRound = manager?.RoundGame?.PlayerRound;
            return playerRound?.GetNetToPar();
        }

        /// <summary>
        /// Indicates whether the selected hole is scored or not.
        /// </summary>
        public static bool IsHoleScored(this IRoundGameManager manager)
        {
            var holeNumber = manager?.SelectedHole;
            if (!holeNumber.HasValue)
                return false;

            return manager.IsHoleScored(holeNumber.Value);
        }

        /// <summary>
        /// Indicates whether the hole is scored or not.
        /// </summary>
        public static bool IsHoleScored(this IRoundGameManager manager, int holeNumber)
        {
            // Every round in AllRounds must have the hole scored, not just the player's own round.
            // An empty collection gives true.
            var playerRounds = manager?.RoundGame?.PlayerRounds?.AllRounds;
            if (playerRounds == null)
                return false;

            foreach (var round in playerRounds)
            {
                var holeData = round.GetRoundHole(holeNumber);
                // A round with no entry for the hole counts as not scored.
                if (!(holeData?.IsHoleScored() ?? false))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the score change context.
        /// </summary>
        public static HoleScoreChange CreateScoreChangeContext(this IRoundGameManager manager)
        {
            var holeNumber = manager?.SelectedHole;
            if (!holeNumber.HasValue)
                return null;

            var playerRound = manager?.RoundGame?.PlayerRound;
            // Throws ArgumentException if the selected hole is not in the round.
            return playerRound?.CreateScoreChangeContext(holeNumber.Value);
        }

        /// <summary>
        /// Updates round scores on the server.
        /// </summary>
        /// <param name="scoreChangeContext">The score change to send to the server.</param>
        public static Task UpdateScoresAsync(this IRoundGameManager manager, HoleScoreChange scoreChangeContext)
        {
            var changeGroup = ScoreUpdateRequest.Create(scoreChangeContext);
            // A null manager yields a null Task rather than a completed one.
            return manager?.UpdateScoresAsync(changeGroup);
        }
    }
}
