/*
 * Pay-and-check-in view-model item carrying a facility image URL and an overlay image URL.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class LearnMoreFacilityItem : PayCheckInOnClickItem
    {
        public string FacilityImageUrl { get; set; }
        public string OverlayImageUrl { get; set; }

        public LearnMoreFacilityItem()
        {           
        }
    }
}
