using System.Collections.Generic;

namespace Cylera.Mobile.IxraNex.Api
{
    /// <summary>
    /// A course's entry in the reviews service: its courses and listings.
    /// </summary>
    public class IxraNexInfo
    {
        public List<IxraNexCourse> Courses { get; set; }

        public List<Listing> Listings { get; set; }
    }

    public class IxraNexCourse
    {
        public List<IxraNexImage> Images { get; set; }

        public ReviewStats ReviewStats { get; set; }
    }

    public class Listing
    {
        public List<IxraNexImage> Images { get; set; }
    }

    public class IxraNexImage
    {
        public int Id { get; set; }
    }

    public class ReviewStats
    {
        public Stats Stats { get; set; }
    }

    public class Stats
    {
        public double OverallRating { get; set; }

        public int RatingsCount { get; set; }

        public int RecommendedCount { get; set; }

        public SecondaryRatings SecondaryRatings { get; set; }
    }

    public class SecondaryRatings
    {
        public double OverallFacilitiesCondition { get; set; }

        public double ValueForTheMoney { get; set; }

        public double Pace { get; set; }

        public double StaffFriendliness { get; set; }

        public double CourseLayout { get; set; }

        public double CourseConditions { get; set; }
    }

    /// <summary>
    /// Which image collection of the reviews service an image id belongs to.
    /// </summary>
    public enum ListingsOrCourses
    {
        Listings,
        Courses
    }
}
