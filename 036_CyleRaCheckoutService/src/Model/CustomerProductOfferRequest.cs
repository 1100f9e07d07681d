/*
 * Serializable request for product offers, carrying the customer's email, a trade-only flag,
 * facility and product type ids, and a tee-time invoice summary.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Service.Model
{
    [DataContract]
    public class CustomerProductOfferRequest
    {
        [DataMember]
        public String CustomerEmail { get; set; }
        [DataMember]
        public bool IsTradeOnly { get; set; }
        [DataMember]
        public int FacilityId { get; set; }
        [DataMember]
        public int ProductTypeId { get; set; }
        [DataMember]
        public CustomerProductOfferTeeTimeInvoice TeeTimeInvoice { get; set; }
    }
}
