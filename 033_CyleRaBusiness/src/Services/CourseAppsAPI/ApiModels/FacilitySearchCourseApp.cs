/*
 * Holds one facility entry from the course app's facility search, as returned by
 * TeeTimesService.GetFacilitiesSearch inside an HttpQueryResponse. Every property has a
 * JsonPropertyName giving its camelCase JSON key and a DataMember attribute. Because of this, a C#
 * property can be renamed without changing the wire format, but changing a JSON key changes what
 * is read.
 */
using System;
namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    public class FacilitySearchCourseApp
    {
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        [System.Runtime.Serialization.DataMember]
        public int ID { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("name")]
        [System.Runtime.Serialization.DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Coordinates are nullable, so a facility can arrive without a position; check HasValue
        /// before using them.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("latitude")]
        [System.Runtime.Serialization.DataMember]
        public float? Latitude { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("longitude")]
        [System.Runtime.Serialization.DataMember]
        public float? Longitude { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("thumbnailImagePath")]
        [System.Runtime.Serialization.DataMember]
        public string ThumbnailImagePath { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("fullSizeImagePath")]
        [System.Runtime.Serialization.DataMember]
        public string FullSizeImagePath { get; set; }

        /// <summary>
        /// Unlike the price and time bounds, the offset is not nullable, so a JSON payload that
        /// omits it reads as 0.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("timeZoneOffset")]
        [System.Runtime.Serialization.DataMember]
        public decimal TimeZoneOffset { get; set; }

        /// <summary>
        /// Nullable price bounds: null means the payload carried no value, which is not the same as
        /// a bound of 0.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("priceMin")]
        [System.Runtime.Serialization.DataMember]
        public decimal? PriceMin { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("priceMax")]
        [System.Runtime.Serialization.DataMember]
        public decimal? PriceMax { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("currencyCode")]
        [System.Runtime.Serialization.DataMember]
        public string CurrencyCode { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("timeMin")]
        [System.Runtime.Serialization.DataMember]
        public TimeSpan? TimeMin { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("timeMax")]
        [System.Runtime.Serialization.DataMember]
        public TimeSpan? TimeMax { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("hasTeeTimes")]
        [System.Runtime.Serialization.DataMember]
        public bool HasTeeTimes { get; set; }
    }
}
