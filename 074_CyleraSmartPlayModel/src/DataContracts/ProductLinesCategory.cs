using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    [DataContract]
    public class ProductLinesCategory
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public IList<ProductLinesItem> Items { get; set; }
    }

    [DataContract]
    public class ProductLinesItem
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public Money TagPrice { get; set; }
    }
}
