/*
 * Request contract for fetching a customer's product offers: email, trade-only flag, facility,
 * product type and a tee-time invoice summary, serialized under their property names.
 */
using System.Runtime.Serialization;

namespace CyleRa.Business.Membership.Service
{
    [DataContract]
    public class CustomerProductOfferRequest
    {
        [DataMember]
        public string CustomerEmail { get; set; }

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
