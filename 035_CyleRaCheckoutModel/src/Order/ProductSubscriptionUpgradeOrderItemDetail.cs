/*
 * Product order detail for upgrading an existing customer subscription, identified by an optional
 * id, which reports its own "__type" name.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    public class ProductSubscriptionUpgradeOrderItemDetail : ProductOrderItemDetail
    {
        [DataMember(Name = "__type")]
        public override string CType => "ProductSubscriptionUpgradeOrderItemDetail:#CyleRa.API.Contracts.DataContracts.Order.Items";

        [DataMember]
        public long? CustomerSubscriptionId { get; set; }
    }
}
