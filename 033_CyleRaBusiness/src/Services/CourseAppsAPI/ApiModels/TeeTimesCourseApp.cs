namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    /// <summary>
    /// `new` hides the base Rates, so code holding the base TeeTimeRateset type does not see these
    /// typed rates.
    /// </summary>
    public class TeeTimesCourseApp : CyleRa.Mobile.Models.DataContracts.TeeTimeRateset
    {
        /// <summary>
        /// Gets or sets the rates for this tee time.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Text.Json.Serialization.JsonPropertyName("rates")]
        public new TeeTimeRateCourseApp[] Rates { get; set; }
    }
}
