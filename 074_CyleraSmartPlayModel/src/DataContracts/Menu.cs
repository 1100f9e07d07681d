using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// A vendor's menu at one location: product groups holding products, each sold as variants.
    /// </summary>
    [DataContract]
    public class Menu
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public IList<ProductGroup> ProductGroups { get; set; }
    }

    [DataContract]
    public class ProductGroup
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public IList<Product> Products { get; set; }

        [DataMember]
        public IList<Product> Packages { get; set; }
    }
}
