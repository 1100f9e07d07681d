using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring.Model;

namespace CyleRa.CoursePlay.Scoring.Score
{
    /// <summary>
    /// Compiled distance feature.
    /// </summary>
    public class DistanceFeature
    {
        /// <summary>
        /// Distance label description.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Distance
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Distance unit.
        /// </summary>
        public DistanceUnit DistanceUnit { get; set; }

        /// <summary>
        /// Distance position.
        /// </summary>
        public LatLng Position { get; set; }
    }
}
