/*
 * Badge on tee-time summary items: off unless enabled, with a default image address.
 */
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class TeetimeSummaryConfig
    {
        [DataMember]
        public bool IsItemBadgeEnabled { get; set; }

        [DataMember]
        public string BadgeImageUrl { get; set; } = "http://apps.teebooking.example/gn3/images/teetimes/lanredor_perks.png";
    }
}
