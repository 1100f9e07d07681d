namespace CyleRa.ActivityFeed.Models.Metadata
{
    /// <summary>
    /// Snapshot of a member as stored with an activity.
    /// </summary>
    public class MemberActivityMetadata
    {
        public long Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string AvatarUrl { get; set; }
    }

    /// <summary>
    /// Snapshot of a facility as stored with an activity.
    /// </summary>
    public class FacilityActivityMetadata
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string PhotoUrl { get; set; }

        public int ReviewId { get; set; }
    }
}
