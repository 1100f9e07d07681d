/*
 * Data contract for one product inside a subscription record. The DataMember names map the
 * service's ID-suffixed and Product-prefixed field names onto these C# property names.
 */
using System.Runtime.Serialization;
namespace CyleRa.Compete.Services.Subscriptions.Models
{
    [DataContract]
    public class ProductInformation
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember(Name = "ProductID")]
        public int ProductId { get; set; }

        [DataMember(Name = "ProductTypeID")]
        public int ProductTypeId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember(Name = "ProductIsActive")]
        public bool IsActive { get; set; }

        [DataMember]
        public bool ProductTypeIsActive { get; set; }
    }
}
