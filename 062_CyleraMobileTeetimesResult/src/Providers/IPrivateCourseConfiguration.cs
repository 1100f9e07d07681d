/*
 * Read-only settings for private courses: two URL keywords, the course and thank-you URLs, a badge
 * image URL and an on/off flag.
 */
namespace Cylera.Mobile.TeetimesResult.Providers
{
    public interface IPrivateCourseConfiguration
    {
        string ThankYouUrlKeyWord { get; }
        string SearchNearbyUrlKeyWord { get; }
        string CourseUrl { get; }
        string ThankYouUrl { get; }
        string BadgeImageUrl { get; }
        bool IsEnabled { get; }
    }
}
