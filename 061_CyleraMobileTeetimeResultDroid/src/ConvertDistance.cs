namespace Cylera.Mobile.TeetimeResult.Droid
{
    /// <summary>
    /// Converts between the metric distances the map works in and the miles the search uses.
    /// </summary>
    public static class ConvertDistance
    {
        const double MetersPerMile = 1609.344;

        public static double ConvertMetersToMiles(double meters) => meters / MetersPerMile;

        public static double ConvertMilesToKilometers(double miles) => miles * MetersPerMile / 1000;
    }
}
