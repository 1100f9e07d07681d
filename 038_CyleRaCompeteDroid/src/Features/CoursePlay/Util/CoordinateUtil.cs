/*
 * Extension methods that convert between the library's Coordinate and the Google Maps LatLng type,
 * copying latitude and longitude unchanged in both directions.
 */
using Android.Gms.Maps.Model;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Util
{
    public static class CoordinateUtil
    {
        public static LatLng ToLatLng(this Coordinate coordinate)
        {
            return new LatLng(coordinate.Latitude, coordinate.Longitude);
        }

        public static Coordinate ToCoordinate(this LatLng latLng)
        {
            return Coordinate.Create(latLng.Latitude, latLng.Longitude);
        }
    }
}
