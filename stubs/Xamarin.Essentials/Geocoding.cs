// Stands in for Xamarin.Essentials' Geocoding and Placemark (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public class Placemark
	{
		public string AdminArea { get; set; }

		public string CountryCode { get; set; }

		public Location Location { get; set; }
	}

	public static class Geocoding
	{
		// No geocoder on this host: a run sets the places its position lies in.
		public static List<Placemark> Placemarks { get; set; } = new List<Placemark>();

		public static Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude)
		{
			return Task.FromResult<IEnumerable<Placemark>>(new List<Placemark>(Placemarks));
		}
	}
}
