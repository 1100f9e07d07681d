/*
 * Extends the order checkout with partner details carried as one added data member.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public class PartnerOrderCheckout : Order.OrderCheckout
    {
        [DataMember]
        public GolfPartnerDetails PartnerInfo { get; set; }
    }
}
