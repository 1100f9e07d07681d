/*
 * Data-contract model for a grid section, holding its row sizing, its items, a type tag, a title
 * and styling shared by its items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace CyleRa.Mobile.QuickLinks.Models
{
    [DataContract]
    public class QuickLinkSection
    {
        [DataMember]
        public float RowHeight { get; set; }

        /// <summary>
        /// Nullable, so an absent tablet height stays distinct from zero, whereas RowHeight always
        /// has a value.
        /// </summary>
        [DataMember]
        public float? RowHeightTablet { get; set; }

        [DataMember]
        public IList<QuickLinkItem> Items { get; set; }
        /// <summary>
        /// Plain string, so nothing here limits it to the GridSectionType constants.
        /// </summary>
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Title { get; set; }
        
        [DataMember]
        public string ItemTextColor { get; set; }
        [DataMember]
        public string ItemTintColor { get; set; }

        /// <summary>
        /// Nullable, so an unset alpha is not read as zero.
        /// </summary>
        [DataMember]
        public float? ItemTintAlpha { get; set; }
    }
}
