/*
 * Adds course-app settings to the inherited facility detail: on/off flags for guest rate, partner
 * booking and featured products, plus optional rate values.
 */
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    public class FacilityCourseAppDetails : FacilityDetail
    {
        public bool IsGuestRateActive { get; set; }
        public int? GuestRate { get; set; }
        public bool IsPartnerBookingActive { get; set; }
        public long? AlternateRateId { get; set; }
        public bool IsFeaturedProductsActive { get; set; }
    }
}
