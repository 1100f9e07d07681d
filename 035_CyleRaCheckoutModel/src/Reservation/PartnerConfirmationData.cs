/*
 * Data contract pairing an order confirmation with the details of its golf partner.
 */
using CyleRa.Checkout.Model.Invoice;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class PartnerConfirmationData
    {
        [DataMember]
        public OrderConfirmationData Confirmation { get; set; }

        [DataMember]
        public GolfPartnerDetails Partner { get; set; }
    }
}
