namespace CyleRa.Compete.Device.Services.Interfaces
{
    /// <summary>
    /// A set of values that expose location accuracy levels that you want a <see cref="IDeviceLocationManager"/> object to use.
    /// </summary>
    /// <remarks>
    /// This enumeration is based off of Objective C's CLLocationAccuracy doubles.
    /// See more here: https://developer.apple.com/reference/corelocation/cllocationaccuracy
    /// </remarks>
    public enum DeviceLocationAccuracy
    {
        /// <summary>
        /// Unknown is -1, so the zero default is Best, not Unknown. Values are ordinals, not
        /// meters: NearestTenMeters is 2, not 10.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Provides the highest available location accuracy. Recommended for navigation apps.
        /// </summary>
        Best = 0,

        /// <summary>
        /// Provides the highest possible accuracy using additional sensor data to facilitate navigation apps.
        /// </summary>
        BestForNavigation,

        /// <summary>
        /// Accurate to 10 meters.
        /// </summary>
        NearestTenMeters,

        /// <summary>
        /// Accurate to 100 meters.
        /// </summary>
        HundredMeters,

        /// <summary>
        /// Accurate to 1 kilometer.
        /// </summary>
        Kilometer,

        /// <summary>
        /// Accurate to 3 kilometers.
        /// </summary>
        ThreeKilometers
    }
}
