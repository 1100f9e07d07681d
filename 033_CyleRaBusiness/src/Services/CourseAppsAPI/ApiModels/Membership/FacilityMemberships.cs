/*
 * Describes the memberships offered at one facility, the element type returned by
 * GetMembershipsAsync; the attributes fix the System.Text.Json key names, so "currency" maps to
 * CurrencyCode whatever the property is called.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership
{
    public class FacilityMemberships
    {
        [JsonPropertyName("facilityId")]
        public int FacilityId { get; set; }

        [JsonPropertyName("facilityName")]
        public string FacilityName { get; set; }

        [JsonPropertyName("currency")]
        public string CurrencyCode { get; set; }

        [JsonPropertyName("memberships")]
        public IEnumerable<MembershipInfo> Memberships { get; set; }
    }
}
