/*
 * Response listing follow links between feeds, with the inherited success flag and error text.
 */
using System.Collections.Generic;

namespace CyleRa.ActivityFeed.Models
{
    public class FollowsResponse : BaseResponse
    {
        public List<ActivityFeedFollower> Follows { get; set; }

        /// <summary>
        /// Defaults to success and swaps a null error message for an empty string; the list is kept
        /// as given.
        /// </summary>
        public static FollowsResponse Create(List<ActivityFeedFollower> follows, bool success = true, string errorMessage = null)
        {
            return new FollowsResponse
            {
                IsSuccessful = success,
                ErrorMessage = errorMessage ?? string.Empty,
                Follows = follows
            };
        }
    }
}
