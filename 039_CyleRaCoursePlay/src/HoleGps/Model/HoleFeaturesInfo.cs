namespace CyleRa.CoursePlay.HoleGps.Model
{
    /// <summary>
    /// A hole's GPS points as the course-app hole service returns them.
    /// </summary>
    public class HoleFeaturesInfo : HoleFeatureCoordinates
    {
    }
}
