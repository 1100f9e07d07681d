/*
 * Describes one quick link tile message using short serialized member names: id, link, openWeb,
 * isImpression and isSponsor.
 */
using System.Runtime.Serialization;

namespace CyleRa.Business.QuickLinks
{
    [DataContract]
    public class QuickLinkMessage
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "link")]
        public string Link { get; set; }

        [DataMember(Name = "openWeb")]
        public bool OpenInAppWebView { get; set; }

        [DataMember(Name = "isImpression")]
        public bool IsImpression { get; set; }

        [DataMember(Name = "isSponsor")]
        public bool IsSponsor { get; set; }

        /// <summary>
        /// Not serialized; true only when Link holds non-whitespace text.
        /// </summary>
        [IgnoreDataMember]
        public virtual bool IsValidLink => !string.IsNullOrWhiteSpace(Link);
    }
}
