/*
 * Feed item for a reservation. The id comes from the source item's object, while facility details,
 * review id, play date and a facility click action are set from outside.
 */
namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers
{
    public class ReservationActivityItem : ActivityFeedItem
    {
        /// <summary>
        /// Virtual so a subclass can read the id elsewhere, as the invite item does from metadata.
        /// </summary>
        public virtual string ReservationId
        {
            get
            {
                return SourceObject?.Object?.Id;
            }
        }

        public int FacilityId { get; set; }

        public string FacilityName { get; set; }

        public string FacilityPhotoUrl { get; set; }

        public string FacilityDestinationUrl { get; set; }

        public System.Action FacilityOnClick { get; set; }

        public int ReviewId { get; set; }

        public string PlayDate { get; set; }

        public ReservationActivityItem() { }
    }
}
