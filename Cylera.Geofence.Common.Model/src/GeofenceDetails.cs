namespace Cylera.Geofence.Common.Model
{
    /// <summary>
    /// A facility's geofence: a circle around its position.
    /// </summary>
    public class GeofenceDetails
    {
        public string Id { get; set; }

        public long FacilityId { get; set; }

        public string FacilityName { get; set; }

        public double DistanceFromFacilityInMiles { get; set; }

        public GeoCoordinate Location { get; set; }

        public double RadiusInMeters { get; set; }

        public bool IsGlobal { get; set; }

        /// <summary>
        /// A facility's fence is known by its facility id.
        /// </summary>
        public void SetId()
        {
            Id = FacilityId.ToString();
        }

        public double GetRadiusInMiles()
        {
            return RadiusInMeters / 1609.344;
        }
    }
}
