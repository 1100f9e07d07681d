/*
 * Groups one hole's key points, namely the green front, centre and back, the default tee and the
 * fairway centre, with a list of further named points.
 */
using System.Collections.Generic;

namespace CyleRa.CoursePlay.HoleGps.Model
{
	public class HoleFeatureCoordinates
	{
		public int HoleNumber { get; set; }

		public LatLng GreenFront { get; set; }

		public LatLng GreenBack { get; set; }

		public LatLng GreenCenter { get; set; }

		public LatLng TeeDefault { get; set; }

		public LatLng FairwayCenter { get; set; }

		public IList<NameLatLng> Features { get; set; }
	}
}
