namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// Course-play settings the app configuration sets at start.
    /// </summary>
    public static class CoursePlayModuleConfig
    {
        public static float DefaultHandicapMale { get; set; }

        public static float MaxHandicapMale { get; set; } = 54;

        public static float DefaultHandicapFemale { get; set; }

        public static float MaxHandicapFemale { get; set; } = 54;

        public static UnitMeasurement DefaultUnitMeasurement { get; set; } = UnitMeasurement.Yards;

        public static int AverageDrivingDistance { get; set; } = 230;
    }
}
