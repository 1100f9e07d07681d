/*
 * Data-contract model for one grid tile, carrying its width span, identity, text, image and
 * destination, plus a click callback that exists only at runtime.
 */
using System;
using System.Runtime.Serialization;


namespace CyleRa.Mobile.QuickLinks.Models
{
    [DataContract]
    public class QuickLinkItem
    {
        [DataMember]
        public GridItemWidth WidthSpan { get; set; }
        
    

        [DataMember]
        public string Id { get; set; }


        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Subtitle { get; set; }

        [DataMember]
        public string ImageUrl { get; set; }

        /// <summary>
        /// Left out of the contract, so a deserialized item has a null handler until one is
        /// assigned.
        /// </summary>
        [IgnoreDataMember]
        public Action OnClick { get; set; }

        [DataMember]
        public string DestinationUrl { get; set; }
    }
}
