namespace CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model
{
    /// <summary>
    /// What the round setup screens show of a course.
    /// </summary>
    public interface IMinimalCourseInformation
    {
        string Name { get; }

        string Address { get; }

        string PhoneNumber { get; }

        int HoleCount { get; }

        GeoCoordinate GeoCoordinate { get; }
    }
}
