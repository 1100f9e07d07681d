/*
 * Identifies a feed by type and id, both marked required for validation, and renders it as a
 * lowercase type key.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace CyleRa.ActivityFeed.Models
{
    public class ActivityStreamFeed
    {
        [Required]
        public string Id { get; set; }

        [Required]
        public ActivityStreamFeedType Type { get; set; }

        public override string ToString()
        {
            // Gives "user:42" for Type User and Id "42"; an Unknown type renders as "unknown:"
            // followed by the id.
            return $"{Type.ToString().ToLower()}:{Id}";
        }
    }

    public enum ActivityStreamFeedType
    {
        Unknown = -1,

        User = 1,

        Facility = 2
    }
}
