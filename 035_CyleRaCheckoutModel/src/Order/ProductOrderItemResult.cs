/*
 * Product item result that adds the purchase detail returned for the order.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class ProductOrderItemResult : OrderItemResult
    {
        [DataMember]
        public PurchaseDetail PurchaseDetail { get; set; }
    }
}
