/*
 * Serializable sponsor settings: a sponsor list that is null until set, and an enabled flag that
 * starts from CyleraConfigConstant.SponsorsConfigEnabled.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Model;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class SponsorsConfig
    {
        [DataMember]
        public IList<SponsorItem> Sponsors { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; } = CyleraConfigConstant.SponsorsConfigEnabled;
    }
}
