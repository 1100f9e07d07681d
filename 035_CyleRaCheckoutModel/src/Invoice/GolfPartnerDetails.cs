/*
 * Data contract for a golf partner: a string id, email and full name, plus the rate id and decimal
 * rate amount for that partner.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public class GolfPartnerDetails
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public long RateId { get; set; }

        [DataMember]
        public decimal RateAmount { get; set; }
    }
}
