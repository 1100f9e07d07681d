using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.QuickLinks.Models
{
    /// <summary>
    /// The quick-link sections as the remote JSON holds them, with the config version they were
    /// fetched for.
    /// </summary>
    [DataContract]
    public class QuickLinksData
    {
        [DataMember]
        public int Version { get; set; }

        [DataMember]
        public List<QuickLinkSection> Sections { get; set; }
    }
}
