namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    /// <summary>
    /// Rate returned in TeeTimesCourseApp.Rates. AlternateRateId stays null when the payload
    /// carries no alternate rate.
    /// </summary>
    public class TeeTimeRateCourseApp : CyleRa.Mobile.Models.DataContracts.TeeTimeRate
    {
        /// <summary>
        /// Gets or sets a value indicating whether the rate is a member rate.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Text.Json.Serialization.JsonPropertyName("isMemberRate")]
        public bool IsMemberRate { get; set; }

        /// <summary>
        /// Gets or sets the id of the alternate rate associated with this rate.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Text.Json.Serialization.JsonPropertyName("alternateRateId")]
        public long? AlternateRateId { get; set; }
    }
}
