/*
 * Holds a charity donation configuration read through DataContract serialization, with each
 * property mapped to the camel-case key named in its DataMember attribute.
 */
using System.Runtime.Serialization;
using CyleRa.Checkout.Model;

namespace CyleRa.Business.CheckoutFlow
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, and all ten properties
    /// here are marked.
    /// </summary>
    [DataContract]
    public class CharityConfig : ICharityConfig
    {
        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }

        [DataMember(Name = "charityId")]
        public string CharityId { get; set; }

        [DataMember(Name = "imageUrl")]
        public string ImageUrl { get; set; }

        [DataMember(Name = "primaryColor")]
        public string PrimaryColor { get; set; }

        [DataMember(Name = "autoOptIn")]
        public bool AutoOptIn { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "subtitle")]
        public string Subtitle { get; set; }

        /// <summary>
        /// The serialized key is url, not charityUrl.
        /// </summary>
        [DataMember(Name = "url")]
        public string CharityUrl { get; set; }

        [DataMember(Name = "autoOptInCacheInHours")]
        public int AutoOptInCacheInHours { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
