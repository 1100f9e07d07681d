/*
 * A plain value type bundling a map view's center coordinate, heading, altitude and zoom level
 * together.
 */
using CyleRa.Compete.Library;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public struct MapViewPort
    {
        #region Properties

        public Coordinate Center { get; set; }

        public double Heading { get; set; }

        public double Altitude { get; set; }

        public double ZoomLevel { get; set; }

        #endregion
    }
}
