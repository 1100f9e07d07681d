/*
 * One requested line item with its quantity and numeric product type, plus optional modifiers,
 * metadata objects, key-value metadata pairs, and slot choices given both as integer slots and as
 * string slot numbers.
 */
using System.Collections.Generic;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class ProductItem
    {
        public string Id { get; set; }
        public string ItemId { get; set; }
        public IEnumerable<ProductMetadata> Metadata { get; set; }
        public IEnumerable<KeyValuePair<string, string>> MetadataItems { get; set; }
        public IEnumerable<ProductModifier> Modifiers { get; set; }
        public int ProductType { get; set; }
        public int Quantity { get; set; }
        public IEnumerable<string> SlotNumbers { get; set; }
        public IEnumerable<int> Slots { get; set; }
    }
}
