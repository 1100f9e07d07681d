// Stands in for Xamarin.Essentials' Location, DistanceUnits and UnitConverters (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System;

namespace Xamarin.Essentials
{
	public enum DistanceUnits
	{
		Kilometers,
		Miles
	}

	public class Location
	{
		public Location(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public static double CalculateDistance(double latitudeStart, double longitudeStart, double latitudeEnd, double longitudeEnd, DistanceUnits units)
			=> CalculateDistance(new Location(latitudeStart, longitudeStart), new Location(latitudeEnd, longitudeEnd), units);

		// Great-circle (haversine) distance over a mean earth radius of 6371 km.
		public static double CalculateDistance(Location locationStart, Location locationEnd, DistanceUnits units)
		{
			var dLat = UnitConverters.DegreesToRadians(locationEnd.Latitude - locationStart.Latitude);
			var dLon = UnitConverters.DegreesToRadians(locationEnd.Longitude - locationStart.Longitude);
			var lat1 = UnitConverters.DegreesToRadians(locationStart.Latitude);
			var lat2 = UnitConverters.DegreesToRadians(locationEnd.Latitude);

			var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(lat1) * Math.Cos(lat2);
			var kilometers = 6371 * 2 * Math.Asin(Math.Sqrt(a));

			return units == DistanceUnits.Miles ? kilometers / 1.609344 : kilometers;
		}
	}

	public static class UnitConverters
	{
		public static double DegreesToRadians(double degrees) => degrees * Math.PI / 180.0;

		public static double RadiansToDegrees(double radians) => radians * 180.0 / Math.PI;
	}
}
