/*
 * Serializable quick-links settings: a version number and a data URL that starts as
 * CyleraConfigConstant.QuickLinksUrl.
 */
using System.Runtime.Serialization;
using CyleRa.Model;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class QuickLinksConfig
    {
        [DataMember]
        public int Version { get; set; }

        [DataMember]
        public string DataUrl { get; set; } = CyleraConfigConstant.QuickLinksUrl;
    }
}
