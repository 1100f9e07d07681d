/*
 * Pairs a label with a point, for HoleFeatureCoordinates.Features.
 */
namespace CyleRa.CoursePlay.HoleGps.Model
{
	public class NameLatLng
	{
		public string Name { get; set; }

		public LatLng LatLng { get; set; }
	}
}
