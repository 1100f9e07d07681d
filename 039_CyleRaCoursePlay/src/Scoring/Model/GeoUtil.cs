/*
 * Spherical-earth helpers on decimal-degree coordinates: the great-circle midpoint of two points,
 * the distance between them in a chosen unit, and a short unit label. Both geometry methods
 * convert degrees to radians on entry and back to degrees on exit.
 */
using System;

namespace CyleRa.CoursePlay.Scoring.Model
{
	public static class GeoUtil
	{
		public static (double latitude, double longitude) MidPoint(double lat1, double lng1, double lat2, double lng2)
		{
			// dLng is taken from the degree values before lng1 is overwritten with radians below;
			// reordering these lines would mix units.
			double dLng = Deg2rad(lng2 - lng1);
			lat1 = Deg2rad(lat1);
			lat2 = Deg2rad(lat2);
			lng1 = Deg2rad(lng1);

			double bX = Math.Cos(lat2) * Math.Cos(dLng);
			double bY = Math.Cos(lat2) * Math.Sin(dLng);
			double lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2), Math.Sqrt((Math.Cos(lat1) + bX) * (Math.Cos(lat1) + bX) + bY * bY));
			// The result longitude is lng1 plus an Atan2 offset and is not normalised, so near
			// ±180 it can fall outside that range.
			double lng3 = lng1 + Math.Atan2(bY, Math.Cos(lat1) + bX);

			return (latitude: Rad2deg(lat3), longitude: Rad2deg(lng3));
		}

		public static double Distance(double lat1, double lng1, double lat2, double lng2, DistanceUnit unit)
		{
			double theta = lng1 - lng2;
			double dist = Math.Sin(Deg2rad(lat1)) * Math.Sin(Deg2rad(lat2)) + Math.Cos(Deg2rad(lat1)) * Math.Cos(Deg2rad(lat2)) * Math.Cos(Deg2rad(theta));
			// Clamping to [-1, 1] keeps Acos from returning NaN when rounding pushes the cosine
			// just past 1, as with two identical points.
			dist = Math.Acos(Math.Max(-1d, Math.Min(1d, dist)));
			dist = Rad2deg(dist);
			// Degrees of arc times 60 give nautical miles, and 1.1515 converts them to statute
			// miles, so 1° is about 69.09 mi. Miles is the result when no branch below matches.
			dist = dist * 60 * 1.1515;
			if (unit == DistanceUnit.Kilometers)
			{
				dist *= 1.609344;
			}
			else if (unit == DistanceUnit.Meters)
			{
				dist = dist * 1.609344 * 1000;
			}
			else if (unit == DistanceUnit.Yards)
			{ //Yards
				// 1760 yards to a mile.
				dist *= 1760;
			}

			return dist;
		}

		/// <summary>
		/// Converts decimal degrees to radians             
		/// </summary>
		private static double Deg2rad(double deg)
		{
			return (deg * Math.PI / 180.0);
		}

		/// <summary>
		/// Converts radians to decimal degrees             
		/// </summary>
		private static double Rad2deg(double rad)
		{
			return rad / Math.PI * 180.0;
		}

		public static string GetName(this DistanceUnit unit)
		{
			// Any unit not matched here gets the mile label "mi".
			return (unit == DistanceUnit.Meters) ? "m" :
				(unit == DistanceUnit.Yards) ? "yd" :
				(unit == DistanceUnit.Kilometers) ? "km" : "mi";
		}
	}
}
