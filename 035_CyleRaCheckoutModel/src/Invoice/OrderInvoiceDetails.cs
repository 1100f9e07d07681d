/*
 * Groups an order's item details, held as base-typed entries, with the promo codes submitted
 * alongside them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public class OrderInvoiceDetails
    {
        [DataMember(Name = "Details")]
        public List<BaseOrderInvoiceItemDetail> Details { get; set; }

        [DataMember(Name = "PromoCodes")]
        public List<string> PromoCodes { get; set; }
    }
}
