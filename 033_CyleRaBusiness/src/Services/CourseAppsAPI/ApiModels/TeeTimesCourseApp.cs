namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    /// <summary>
    /// `new` types the base Rates as the course app's rates; both read the one list, so code
    /// holding the base TeeTimeRateset type (the hole counts of a tee time) sees them too.
    /// </summary>
    public class TeeTimesCourseApp : CyleRa.Mobile.Models.DataContracts.TeeTimeRateset
    {
        /// <summary>
        /// Gets or sets the rates for this tee time.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Text.Json.Serialization.JsonPropertyName("rates")]
        public new TeeTimeRateCourseApp[] Rates { get => base.Rates as TeeTimeRateCourseApp[]; set => base.Rates = value; }
    }
}
