/*
 * Geofence and location settings. Accuracy, distance, radius, count, time and log limits are
 * stored with defaults. The welcome notification title and description are computed on every read
 * rather than stored.
 */
using System.Runtime.Serialization;
using CyleRa.Business;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// GeoFenceConfig
    /// </summary>
    [DataContract]
    public class GeoFenceConfig
    {
        /// <summary>
        /// This property is get-only, so it always returns this format string; {0} is a format
        /// slot.
        /// </summary>
        [DataMember]
        public string WelcomeGeofenceNotificationTitle => "Welcome to {0}";

        /// <summary>
        /// Resolves the string localizer through Locator on each read, so the description is
        /// fetched at read time rather than held in the object.
        /// </summary>
        [DataMember]
        public string WelcomeGeofenceNotificationDescription => Locator.Get<CyleRa.Model.IStringLocalizerService>()["welcomeGeofenceNotificationDescription"];

        [DataMember]
        public int LocationManagerAccuracyInMeters { get; set; } = 5;

        [DataMember]
        public int LocationManagerMinDistanceInMeters { get; set; } = 5;

        /// <summary>
        /// This radius is in miles, while the accuracy and distance settings around it are in
        /// meters.
        /// </summary>
        [DataMember]
        public int NearbyGeofencesRadiusInMiles { get; set; } = 100;

        [DataMember]
        public int NearbyGeofencesMaxResultCount { get; set; } = 15;

        [DataMember]
        public int RefreshGeofencesAccuracyInMeters { get; set; } = 100;

        /// <summary>
        /// Seconds; with the default of 30, at most one location report every half minute is
        /// implied by the name's minimum.
        /// </summary>
        [DataMember]
        public int ReportLocationMinTimeInSeconds { get; set; } = 30;

        [DataMember]
        public int LogMaxSessionCount { get; set; } = 5;

        /// <summary>
        /// Meters; the default of 500 is five times the refresh accuracy of 100.
        /// </summary>
        [DataMember]
        public int MaxAllowedDistanceThresholdInMeters { get; set; } = 500;

    }
}
