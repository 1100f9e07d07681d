/*
 * Order invoice with guest and alternate rate-override tee-time invoices, an array of per-partner
 * invoice containers, and a success flag, all serialized as data members.
 */
using CyleRa.Checkout.Model.Invoice;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Service.Model
{
    [DataContract]
    public class CourseAppOrderInvoice : OrderInvoice
    {
        [DataMember]
        public RateOverrideTeeTimeInvoice GuestTeeTimeInvoice { get; set; }
        [DataMember]
        public RateOverrideTeeTimeInvoice AlternateTeeTimeInvoice { get; set; }
        [DataMember]
        public GolfPartnerInvoiceContainer[] PartnersTeeTimeInvoices { get; set; }
        [DataMember]
        public bool IsSuccessful { get; set; }
    }
}
