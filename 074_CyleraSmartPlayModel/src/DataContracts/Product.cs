using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    [DataContract]
    public class Product
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public IList<ProductVariant> ProductVariants { get; set; }
    }

    /// <summary>
    /// What goes into the cart: a product in one size or kind, with its unit price.
    /// </summary>
    [DataContract]
    public class ProductVariant
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Money Price { get; set; }
    }
}
