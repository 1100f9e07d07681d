/*
 * Data contract bundling an order confirmation with a tee-time, product or failed tee-time result,
 * a VIP purchase flag and an overall success flag.
 */
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.Order;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class OrderConfirmationData
    {
        [DataMember]
        public OrderCheckoutConfirmation Confirmation { get; set; }

        [DataMember]
        public ReservationConfirmation TeeTimeResult { get; set; }

        [DataMember]
        public PurchaseDetail ProductResult { get; set; }

        [DataMember]
        public TeeTimeOrderItemResult TeeTimeFailResult { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from an explicit true or false.
        /// </summary>
        [DataMember]
        public bool? IsPurchasingVip { get; set; }

        [DataMember]
        public bool IsSuccessful { get; set; }
    }
}
