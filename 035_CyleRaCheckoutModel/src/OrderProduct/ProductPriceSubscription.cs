/*
 * Links a product price to the subscription type it belongs to.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.OrderProduct
{
    [DataContract]
    public class ProductPriceSubscription
    {
        [DataMember]
        public ProductPriceSubscriptionType SubscriptionType { get; set; }
    }
}
