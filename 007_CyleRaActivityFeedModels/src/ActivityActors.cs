namespace CyleRa.ActivityFeed.Models
{
    /// <summary>
    /// The member who takes part in an activity request; no caller reads its fields.
    /// </summary>
    public class ActivityMemberActor
    {
    }

    /// <summary>
    /// The facility an activity request is about; no caller reads its fields.
    /// </summary>
    public class ActivityFacilityActor
    {
    }
}
