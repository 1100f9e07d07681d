/*
 * Carries check-in instruction text for a course and facility; Newtonsoft reads the facility
 * number from the JSON key "id".
 */
using Newtonsoft.Json;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    public class FacilityCheckInInstructions
    {
        [JsonProperty("id")]
        public int? FacilityId { get; set; }

        public string CourseId { get; set; }
        public string CheckInInstructions { get; set; }
    }
}
