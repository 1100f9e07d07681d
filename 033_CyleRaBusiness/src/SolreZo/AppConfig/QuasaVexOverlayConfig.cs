/*
 * Serializable overlay settings with initial values of enabled, a 10-second countdown and a
 * 336-hour delay, which is 14 days.
 */
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class QuasaVexOverlayConfig
    {
        [DataMember]
        public string OverlayUrl { get; set; } = "https://partner-shop.example/m/promo.html?fullSite=0";

        [DataMember]
        public bool IsOverlayEnabled { get; set; } = true;

        [DataMember]
        public int OverlayCountdownSeconds { get; set; } = 10;

        [DataMember]
        public int OverlayDelaysHours { get; set; } = 336;
    }
}
