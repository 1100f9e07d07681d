/*
 * Carries one ad's image, duration, button and progress-bar colours, button text, creative ID and
 * tracker values, mapped from JSON by System.Text.Json through the listed property names.
 */
using Cylera.Mobile.Services.Common.Advertising.ViewModels;
using System.Text.Json.Serialization;

namespace CyleRa.Business.Advertising
{
    public class AdEvent : IAdEvent
    {
        [JsonPropertyName("image")]
        public string Image { get; set; }

        /// <summary>
        /// A JSON number; when the property is absent the value stays 0.
        /// </summary>
        [JsonPropertyName("adDurationInSeconds")]
        public int AdDurationInSeconds { get; set; }

        /// <summary>
        /// The colour values are kept as the raw strings from the JSON and are not parsed here.
        /// </summary>
        [JsonPropertyName("buttonPrimaryColorHex")]
        public string ButtonPrimaryColorHex { get; set; }

        [JsonPropertyName("buttonLabelColorHex")]
        public string ButtonLabelColorHex { get; set; }

        [JsonPropertyName("progressBarColorHex")]
        public string ProgressBarColorHex { get; set; }

        [JsonPropertyName("buttonText")]
        public string ButtonText { get; set; }

        [JsonPropertyName("creativeID")]
        public string CreativeID { get; set; }

        [JsonPropertyName("impressionTracker")]
        public string ImpressionTracker { get; set; }

        [JsonPropertyName("clickTracker")]
        public string ClickTracker { get; set; }
    }
}
