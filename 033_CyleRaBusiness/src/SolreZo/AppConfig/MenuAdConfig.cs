/*
 * Menu ad settings. The first three members are public fields and the last two are properties, all
 * marked for serialization. The ad is off, with empty addresses, unless configured.
 */
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// MenuAdConfig
    /// </summary>
    [DataContract]
    public class MenuAdConfig
    {
        [DataMember]
        public bool Enabled = false;

        [DataMember]
        public string CreativeURL = string.Empty;

        [DataMember]
        public string DestinationURL = string.Empty;

        /// <summary>
        /// The geographic flag is false by default, and the availability string below is null until
        /// set.
        /// </summary>
        [DataMember]
        public bool IsGeoSpecific { get; set; }

        [DataMember]
        public string GeoAvailability { get; set; }
    }
}
