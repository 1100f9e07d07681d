/*
 * Adds guest-rate, welcome-message and feature flags to the base tee time collection. It also
 * retypes TeeTimes as TeeTimesCourseApp[], so each rate exposes member-rate fields.
 */
namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    public class TeeTimeCollectionCourseApp : CyleRa.Mobile.Models.DataContracts.TeeTimeCollection
    {
        [System.Text.Json.Serialization.JsonPropertyName("isGuestRateActive")]
        [System.Runtime.Serialization.DataMember]
        public bool IsGuestRateActive { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("guestRate")]
        [System.Runtime.Serialization.DataMember]
        public int? GuestRate { get; set; }

        /// <summary>
        /// This auto-property hides the base one and keeps its own value, so code reading through
        /// the base type sees the base TeeTimes, not this array.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("teeTimes")]
        [System.Runtime.Serialization.DataMember]
        public new TeeTimesCourseApp[] TeeTimes { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("bookingEngineWelcomeMessage")]
        [System.Runtime.Serialization.DataMember]
        public string BookingEngineWelcomeMessage { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("isFeaturedProductsActive")]
        [System.Runtime.Serialization.DataMember]
        public bool IsFeaturedProductsActive { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("isPlayerPartnerActive")]
        [System.Runtime.Serialization.DataMember]
        public bool IsPlayerPartnerActive { get; set; }
    }
}
