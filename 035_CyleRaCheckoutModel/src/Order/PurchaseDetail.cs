/*
 * Describes a product purchase: the customer subscription, the product invoice, the purchase id
 * serialized as PurchaseID, and the credit card payment details.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayDetail;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class PurchaseDetail
    {
        [DataMember]
        public ProductSubscription CustomerSubscription { get; set; }

        [DataMember]
        public ProductInvoice Invoice { get; set; }

        [DataMember(Name = "PurchaseID")]
        public long PurchaseId { get; set; }

        [DataMember]
        public IList<CreditCardPaymentDetail> PaymentDetails { get; set; }
    }
}
