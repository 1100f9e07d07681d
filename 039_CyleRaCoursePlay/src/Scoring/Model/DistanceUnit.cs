namespace CyleRa.CoursePlay.Scoring.Model
{
    public enum DistanceUnit
    {
        /// <summary>
        /// Implicit values; these differ from UnitMeasurement's, so convert by name, not by number.
        /// </summary>
        Miles,
        Kilometers,
        Meters,
        Yards,
        // The name the map page uses.
        Meter = Meters
    }
}
