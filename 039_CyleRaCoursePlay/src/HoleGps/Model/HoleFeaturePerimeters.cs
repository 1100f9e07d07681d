/*
 * Holds one hole's outline, tee box and green as point lists. Each list starts empty, so points
 * can be added without a null check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace CyleRa.CoursePlay.HoleGps.Model
{
	public class HoleFeaturePerimeters
	{
		public int HoleNumber { get; set; }

		public IList<LatLng> Perimieter { get; set; } = new List<LatLng>();

		public IList<LatLng> TeeBox { get; set; } = new List<LatLng>();

		public IList<LatLng> Green { get; set; } = new List<LatLng>();
	}
}
