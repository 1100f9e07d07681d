using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.Invoice;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// An invoice (an order not yet paid) with its lines and totals.
    /// </summary>
    [DataContract]
    public class CreatesInvoiceResponse
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string OrderNumber { get; set; }

        [DataMember]
        public long FacilityId { get; set; }

        [DataMember]
        public IList<InvoiceItem> Items { get; set; }

        [DataMember]
        public Money Subtotal { get; set; }

        [DataMember]
        public Money Taxes { get; set; }

        [DataMember]
        public IList<Fee> Fees { get; set; }

        [DataMember]
        public Money Discounts { get; set; }

        [DataMember]
        public Money GrandTotal { get; set; }

        [DataMember]
        public Loyalty Loyalty { get; set; }
    }
}
