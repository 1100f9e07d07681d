/*
 * Subscription type with a name, description and integer id; the id is serialized as
 * SubscriptionTypeID.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.OrderProduct
{
    [DataContract]
    public class ProductPriceSubscriptionType
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember(Name = "SubscriptionTypeID")]
        public int SubscriptionTypeId { get; set; }
    }
}
