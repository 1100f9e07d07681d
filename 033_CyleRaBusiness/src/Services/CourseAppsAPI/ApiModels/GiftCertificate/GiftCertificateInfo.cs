/*
 * Holds one gift certificate together with the facility it belongs to, read through
 * System.Text.Json using the camelCase key on each property.
 */
using System;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate
{
    public class GiftCertificateInfo
    {
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public int Id { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// Nullable: null means the payload gave no expiration.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("expiration")]
        public DateTime? Expiration { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("termsAndConditions")]
        public string TermsAndConditions { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("facilityId")]
        public int FacilityId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("facilityName")]
        public string FacilityName { get; set; }

        /// <summary>
        /// The C# name CurrencyCode is filled from the JSON key facilityCurrency, so a payload key
        /// named currencyCode is not read here.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("facilityCurrency")]
        public string CurrencyCode { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("facilityAddress")]
        public string FacilityAddress { get; set; }
    }
}
