/*
 * Data contract for a country's codes, name, top-level domain, currency code, continent and phone
 * prefix. All of these are plain strings, and no format is checked here.
 */
using Golf.Abstractions.Models;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Localization.GeoPlaces
{
    [DataContract]
    public class Country
    {
        [DataMember]
        public string CountryCodeISO { get; set; }

        [DataMember]
        public string CountryCodeISO3 { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string TLD { get; set; }

        [DataMember]
        public string CurrencyCodeISO { get; set; }

        [DataMember]
        public string Continent { get; set; }

        [DataMember]
        public string PhonePrefix { get; set; }

        /// <summary>
        /// IsVisible and IsDeleted are independent flags. RecordVersion is a type from the
        /// Golf.Abstractions models.
        /// </summary>
        [DataMember]
        public bool IsVisible { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public RecordVersion RecordVersion { get; set; }
    }
}
