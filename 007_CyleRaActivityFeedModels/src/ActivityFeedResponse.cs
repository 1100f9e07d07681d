/*
 * Response carrying a list of feed entries, plus the success flag and error text inherited from
 * the base response.
 */
using System.Collections.Generic;

namespace CyleRa.ActivityFeed.Models
{
    public class ActivityFeedResponse : BaseResponse
    {
        public List<ActivityStreamItem> Activities { get; set; }

        /// <summary>
        /// Defaults to success and replaces a null error message with an empty string; the activity
        /// list is stored as passed, even when null.
        /// </summary>
        public static ActivityFeedResponse Create(List<ActivityStreamItem> activities, bool success = true, string errorMessage = null)
        {
            return new ActivityFeedResponse
            {
                IsSuccessful = success,
                ErrorMessage = errorMessage ?? string.Empty,
                Activities = activities
            };
        }
    }
}
