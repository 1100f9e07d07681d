/*
 * Checkout response listing a result for each order item, together with any order-level error
 * codes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class OrderCheckoutConfirmation
    {
        [DataMember]
        public IList<OrderItemResult> Results { get; set; }

        [DataMember]
        public IList<ErrorMessageCode> Errors { get; set; }
    }
}
