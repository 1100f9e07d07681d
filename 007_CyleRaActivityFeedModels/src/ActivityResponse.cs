/*
 * Response carrying a single feed entry with the inherited success flag and error text.
 */
namespace CyleRa.ActivityFeed.Models
{
    public class ActivityResponse : BaseResponse
    {
        public ActivityStreamItem Activity { get; set; }

        /// <summary>
        /// Defaults to success, and a null error message becomes an empty string.
        /// </summary>
        public static ActivityResponse Create(ActivityStreamItem activity, bool success = true, string errorMessage = null)
        {
            return new ActivityResponse
            {
                IsSuccessful = success,
                ErrorMessage = errorMessage ?? string.Empty,
                Activity = activity
            };
        }
    }
}
