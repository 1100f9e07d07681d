/*
 * Tee-time invoice summary nested in CustomerProductOfferRequest: three ItemSummaryPrice amounts
 * split by where they are paid, plus player and hole counts, serialized under property names.
 */
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Business.Membership.Service
{
    [DataContract]
    public class CustomerProductOfferTeeTimeInvoice
    {
        [DataMember]
        public ItemSummaryPrice DueAtCourse { get; set; }

        [DataMember]
        public ItemSummaryPrice DueOnline { get; set; }

        [DataMember]
        public ItemSummaryPrice TotalDue { get; set; }

        [DataMember]
        public int PlayerCount { get; set; }

        [DataMember]
        public int HoleCount { get; set; }
    }
}
