/*
 * Location models for a named point with latitude and longitude, extended with a cache time for
 * the current location and a course id for facilities.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.Models
{
    public class UserPreferedLocation
    {
        public string Id { get; set; }
		public string Name { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }
        public string Description { get; set; }       
    }

    public class UserCurrentLocation : UserPreferedLocation
	{
        public DateTime CachedDate { get; set; }
	}

	public class FacilityLocation : UserPreferedLocation
	{
		public int CourseId { get; set; }
	}
}
