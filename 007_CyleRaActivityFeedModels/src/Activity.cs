/*
 * Plain data holders for a feed entry and a follow link. An entry joins subject, object and target
 * components with an action, a time and optional metadata, and a follower record pairs two feeds
 * with a creation date.
 */
using CyleRa.ActivityFeed.Models.Metadata;
using System;

namespace CyleRa.ActivityFeed.Models
{
    public class ActivityStreamItem
    {
        public string Id { get; set; }

        public ActivityStreamItemComponent Subject { get; set; }

        public ActivityStreamItemActionType Action { get; set; }

        public ActivityStreamItemComponent Object { get; set; }

        public ActivityStreamItemComponent Target { get; set; }

        public DateTime Time { get; set; }

        public ActivityMetadata Metadata { get; set; }
    }

    public class ActivityFeedFollower
    {
        public DateTime CreatedDate { get; set; }

        public ActivityStreamFeed Feed { get; set; }

        public ActivityStreamFeed TargetFeed { get; set; }
    }
}
